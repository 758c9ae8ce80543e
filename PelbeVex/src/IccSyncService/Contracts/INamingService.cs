/*
 * Builds the ICC name for a profile, and a file name from a queue name and that profile.
 */
using IccSyncCommonModels.Models;

namespace IccSyncService.Contracts
{
    public interface INamingService
    {
        string GetIccName(CommonProfile profile);
        string GetFileName(string qname, CommonProfile profile);
    }
}
