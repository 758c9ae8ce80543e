/*
 * Sets AccountIdSupported when the printer reports either job-account-id-supported or
 * hp-save-job-storage-available as true.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class AccountId : IBIDIFeature
    {
        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
		{
			// Either attribute being true is enough. The flag is only ever set, never cleared.
			if (!CheckIppBoolean(ippResult, "job-account-id-supported") &&
				!CheckIppBoolean(ippResult, "hp-save-job-storage-available")) return;
			bidiObj.AccountIdSupported = true;
		}

		/// <summary>
		/// False when the attribute is missing or its boolean array is empty, because
		/// FirstOrDefault yields false.
		/// </summary>
		private static bool CheckIppBoolean(IDictionary<string, IppAttributeValue> ippResult, string ippSupportedName)
		{
			return ippResult.TryGetValue(ippSupportedName, out var temp_obj) && temp_obj.GetBooleanArray().FirstOrDefault();
		}
    }
}
