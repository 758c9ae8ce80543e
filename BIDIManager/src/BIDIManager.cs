/*
 * Queries an IPP printer for a fixed set of attributes and turns the response into a
 * BidiDataTemplate by passing it through every registered feature in turn. Initialize must supply
 * the printer wrapper before any query. Each query goes through GetBidiDetails, which logs and
 * swallows exceptions and returns null, so callers treat null as failure. GetDeviceIPPBidi can
 * also write the raw response to a file in the app's local folder on a background task.
 * CheckPrinterStatus and GetPrinterDeviceId each send a single-attribute query.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager
{
	public class BIDIManager : IBIDIManager
	{
        private const string FileName = "IPP.dump";
        /// <summary>
        /// printer-state value compared in CheckPrinterStatus; any other state counts as available.
        /// </summary>
        private const int PrinterStatusStopped = 5;
		private readonly IPSALogger _log;
		private readonly IList<IBIDIFeature> _features;
		/// <summary>
		/// Not readonly and set only by Initialize; before that it is null, so the
		/// NullReferenceException from a query is caught and logged by GetBidiDetails and the
		/// caller gets its failure result.
		/// </summary>
		private IIppPrintDeviceWrapper _printer;
		private readonly IIppAttributeValueDumper _valueDumper;
		private readonly IApplicationDataWrapper _appdata;
		private readonly IPathWrapper _path;
		private readonly IStringWrapper _string;
		private readonly ITaskWrapper _task;
		private readonly List<string> _ippRequestList;

		public BIDIManager(IPSALogger logger, IList<IBIDIFeature> feat, IIppAttributeValueDumper valueDumper, 
			IApplicationDataWrapper appdata, IPathWrapper path, IStringWrapper s, ITaskWrapper task)
		{
			_log = logger;
			_features = feat;
			_valueDumper = valueDumper;
			_appdata = appdata;
			_path = path;
			_string = s;
			_task = task;
			// Sent as one request by GetDeviceIPPBidi; features look attributes up in the response
			// by these names, so a feature can only find an attribute that is listed here.
			// printer-state is queried separately.
			_ippRequestList = new List<string>
			{
				"media-source-supported",
				"media-size-supported",
				"document-format-supported",
				"media-col-default",
				"printer-device-id",
				"media-default",
				"media-type-supported",
				"media-left-margin-supported",
				"media-right-margin-supported",
				"media-top-margin-supported",
				"media-bottom-margin-supported",
				"print-quality-supported",
				"print-quality-default",
				"printer-resolution-supported",
				"printer-resolution-default",
				"hp-outputbins-supported",
				"hp-print-quality-supported",
				"media-col-ready",
				"hp-driver-info-uri",
				"hp-rgb-profiles-options-supported",
				"hp-cmyk-profiles-options-supported",
				"hp-pantone-emulation-supported",
				"output-bin-default",
				"print-rendering-intent-supported",
				"finishings-col-database",
				"printer-strings-languages-supported",
				"printer-strings-uri",
				"hp-save-job-storage-available",
				"job-account-id-supported",
				"x-image-position-supported",
				"x-image-position-default",
				"hp-pdf-passthrough-supported",
				"printer-firmware-string-version",
				"copies-supported",
				"multiple-document-handling-supported",
				"finishing-template-supported",
                "output-bin-supported",
				"finishings-supported"
			};
		}

		/// <summary>
		/// When isDump is true, the raw response is dumped after the features have run.
		/// </summary>
		public BidiDataTemplate GetDeviceIPPBidi(bool isDump = false)
		{
			_log.I(() => "GetIPPBidi() Started");
			BidiDataTemplate bidiObj = new BidiDataTemplate();

			var ippResult = GetBidiDetails(_ippRequestList);

			// A failed query still returns a new template with its default values rather than
			// null.
			if (ippResult == null)
			{
				_log.I(() => "GetIPPBidi() Fails");
				return bidiObj;
			}
			// Features run in list order against the same template, so a later feature can
			// overwrite a value an earlier one set.
			foreach (var feat in _features)
			{
				// Each feature has its own catch so one bad attribute does not stop the rest;
				// whatever a failing feature wrote before throwing stays in the template.
				try
				{
					feat.UpdateBIDITemplate(ippResult, bidiObj);
				}
				catch (Exception e)
				{
					_log.E(() => e.Message, () => e);
				}
			}
			if (isDump)
			{
				// The task is not awaited, so the template is returned before the dump finishes.
				_task.Run(() => DumpDeviceIppBidi(ippResult));
			}
			_log.I(() => "GetIPPBidi() End");
			return bidiObj;
		}

		public void Initialize(IIppPrintDeviceWrapper printer)
		{
			_printer = printer;
		}

		public bool CheckPrinterStatus()
		{
			_log.I(() => "CheckPrinterStatus() Started");
			// Returns true only when the query succeeds and the first printer-state value is not
			// the stopped value.
			var result = GetBidiDetails(new List<string> { "printer-state" });
			if (result == null || !result.TryGetValue("printer-state", out var tempObj))
			{
				_log.I(() => "CheckPrinterStatus() Fails");
				return false;
			}
			var state = tempObj.GetEnumArray().First();
			_log.I(() => "CheckPrinterStatus() result : " + state);
			return state != PrinterStatusStopped;
		}

		private IDictionary<string, IppAttributeValue> GetBidiDetails(List<string> request)
		{
			IDictionary<string, IppAttributeValue> response = null;
			try
			{
				// Any exception leaves response null.
				response = _printer.GetPrinterAttributes(request);
			}
			catch (Exception e)
			{
				_log.E(() => e.Message, () => e);
			}
			return response;
		}

		private void DumpDeviceIppBidi(IDictionary<string, IppAttributeValue> ippResult)
		{
			var folder = _appdata.GetCurrentLocalFolderPath();
			// A null or blank local folder path logs an error and skips the dump.
			if (_string.IsNullOrWhiteSpace(folder))
			{
				_log.E("Current Local Folder is empty");
				return;
			}
			var filePath = _path.Combine(folder, FileName);
			_valueDumper.Dump(ippResult, filePath);
		}

		public string GetPrinterDeviceId()
		{
			var result = GetBidiDetails(new List<string> { "printer-device-id" });
			if (result == null || !result.TryGetValue("printer-device-id", out var tempObj))
			{
				_log.I(() => "GetPrinterDeviceId() Fails");
				return string.Empty;
			}
			// Returns string.Empty when the query fails or the attribute is absent, but null when
			// the attribute is present with an empty text array.
			var deviceId = tempObj.GetTextWithoutLanguageArray().FirstOrDefault();
			_log.I(() => "GetPrinterDeviceId() result : "+ deviceId);
			return deviceId;
		}
	}
}
