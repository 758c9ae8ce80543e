/*
 * Exposes the printer's model, icon, firmware and driver versions and address, plus a boolean IPP
 * request-list query.
 */
using System;

namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    public interface IClickDriverIppHelper
    {
        String Model { get; }
        String Icon { get; }
        String FirmwareVersion { get; }
        String DriverVersion { get; }
        String Address { get; }
        bool queryIppRequestList();
    }
}
