/*
 * Decides whether a print queue's printer needs a firmware update. It reads the queue's stored
 * firmware version and printer model, the current culture name and the folder of the executing
 * assembly, and passes all four to CheckFirmware.UpdateNeeded. Any exception is logged and
 * reported as no update needed.
 */
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex;

public class FWVersionChecker(
    IPersistenceManager persistenceManager,
    ICultureInfoWrapper culture,
    IPSALogger log,
    IAssemblyWrapper assembly,
    IPathWrapper path) : IFWVersionChecker
{
    public bool NeedsFWUpdate(string queueName)
    {
        try
        {
            // If either node is missing, the null-conditional passes null on to UpdateNeeded
            // instead of throwing here.
            var fw = persistenceManager.GetFeaturePersistenceNode(queueName, "FirmwareVersion")?.InnerText;
            var model = persistenceManager.GetFeaturePersistenceNode(queueName, "PrinterModel")?.InnerText;
            var language = culture.CurrentCulture.Name;
            var folder = path.GetDirectoryName(assembly.GetExecutingAssemblyLocation());
            var update = CheckFirmware.CheckFirmware.UpdateNeeded(
                modelName: model,
                firmwareVersion: fw,
                culture: language,
                dir: folder
            );

            return update;
        }
        catch (Exception ex)
        {
            log.E(ex);
        }

        // Reached only after a caught exception, so a failure reads as false.
        return false;
    }
}
