/*
 * Adds job storage modes to the template when the printer reports its save-job storage boolean as
 * true. No value checker is used, and a missing attribute or an empty array counts as false. When
 * the value is true, the Store, Delete and PINtoPrint modes are appended in that order, each in
 * its own new JobStorageTemplate.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class JobStorage : IBIDIFeature
    {
        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (!CheckIppBoolean(ippResult, "hp-save-job-storage-available"))
                return;

            AddMode(bidiObj, JobStorageMode.Store);
            AddMode(bidiObj, JobStorageMode.Delete);
            AddMode(bidiObj, JobStorageMode.PINtoPrint);
        }

        private void AddMode(BidiDataTemplate bidiObj, JobStorageMode mode)
        {
            var temp = new JobStorageTemplate();
            temp.Mode = mode;
            bidiObj.JobStorageList.Add(temp);
        }
        private static bool CheckIppBoolean(IDictionary<string, IppAttributeValue> ippResult, string jobStorageSupportedName)
        {
            if (ippResult.TryGetValue(jobStorageSupportedName, out var value))
            {
                var jobStorageSupport = value.GetBooleanArray().FirstOrDefault();
                return jobStorageSupport;
            }
            return false;
        }
    }
}
