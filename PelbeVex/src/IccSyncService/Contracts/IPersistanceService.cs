/*
 * Keeps the stored ICC state: builds it on the first run, reads, saves and updates it with changed
 * entries, and checks whether one Icc needs updating against another.
 */
using IccSyncCommon.Models;
using System.Collections.Generic;

namespace IccSyncService.Contracts
{
    public interface IPersistanceService
    {
        bool BuildInitialRun();

        List<Icc> GetLastState();

        bool IsProfileNeedUpdate(Icc a, Icc b);

        bool SaveCurrentState();

        bool UpdateState(IEnumerable<Icc> UpdatedIcc);
    }

}
