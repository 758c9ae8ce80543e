/*
 * Fills an empty JobUserMargin feature in the capabilities document with margin options. A printer
 * without 3mm margin support gets only the 5mm option, marked default. Otherwise both 5mm and 3mm
 * are added, each marked default when it equals the JobUserMargin default in the printer's DPB
 * data.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;
using BidiTemplates = BIDIManager.Templates;

namespace PDCManager
{
		public class UserMarginHandler : Interfaces.IPDCFeatureHandler
		{
				private readonly RalbeTia.IPSALogger _log;
				private readonly PelbeVex.Interfaces.IXmlManager _xmlManager;
				/// <summary>
				/// Prefixed names in the order they are added; the prefix is replaced by the
				/// namespace URI before use.
				/// </summary>
				private readonly List<string> margins = new List<string> { "hp:_5mm", "hp:_3mm" };

				public UserMarginHandler(RalbeTia.IPSALogger log, PelbeVex.Interfaces.IXmlManager xmlManager)
				{
						_log = log;
						_xmlManager = xmlManager;
				}

				public void Update(XmlDocument pdc, BidiTemplates.BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
				{
						try
						{
								_log.I(() => "UserMarginHandlerPDC() Started");

								var temp = _xmlManager.WrapXml<PelbeVex.Helpers.Xml.Interfaces.IXmlPrintDeviceCapabilitiesWrapper>(pdc);
								var margin_node = temp.GetFeatureNode(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.JobUserMargin, true);

								// An absent feature, or one that already has options, is left
								// unchanged, so existing options are never duplicated.
								if ((margin_node == null) || (margin_node.Options.Count() != 0))
								{
										_log.I(() => $"UserMarginHandlerPDC(): No action required");
								}
								else if (!ippBidiData.Margin300Supported)
								{
										_log.I(() => $"UserMarginHandlerPDC(): 3mm not supported, adding 5mm margin");
										// Turns "hp:_5mm" into the expanded form "{namespace}_5mm"
										// that XName.Get parses into a namespaced name.
										var childnode = XName.Get(("hp:_5mm").Replace("hp:", "{" + IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.Namespace.NamespaceName + "}"));
										margin_node.AddOption(childnode, true);
								}
								else
								{
										_log.I(() => $"UserMarginHandlerPDC(): 3mm supported, adding margin options");

										foreach (var value in margins)
										{
												var nodeXName = XName.Get(value.Replace("hp:", "{" + IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.Namespace.NamespaceName + "}"));

												// If the DPB default matches neither name, no margin
												// option is marked default.
												bool isdefaultval = IsDefaultNode(nodeXName, ippBidiData);
												margin_node.AddOption(nodeXName, isdefaultval);
										}
								}
								LogUserMarginHandlerEnd();
						}
						catch (Exception ex)
						{
								_log.E(ex);
						}
				}

				void LogUserMarginHandlerEnd()
				{
						_log.I(() => $"UserMarginHandlerPDC() End");
				}


				bool IsDefaultNode(XName childnode, BIDIManager.Templates.BidiDataTemplate ippBidiData)
				{
						// The DPB data is parsed anew on each call, so once per margin option.
						var pdb = _xmlManager.ParseXml<PelbeVex.Helpers.Xml.Interfaces.IXmlDevicePropertyBagWrapper>(ippBidiData.DPBData);
						var currentDefault = pdb.GetFeatureDefault(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Ns0000.JobUserMargin);
						return childnode.Equals(currentDefault);
				}
		}
}
