/*
 * Contract that returns an ILionPaperManagement service channel for the printer at the given URI.
 */
using IccLionConnector.Services;
using System;

namespace IccLionConnector.Contracts
{
    public interface ILionClientFactory
    {
        ILionPaperManagement GetChannel(Uri uri);
    }
}
