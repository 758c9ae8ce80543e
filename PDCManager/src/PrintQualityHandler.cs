/*
 * Rewrites two features of the capability XML from the device data. Update runs
 * UpdatePageOutputQuality and then UpdatePageResolution. The first replaces the
 * psk:PageOutputQuality options with one default Photographic option. The second builds resolution
 * options from HpPrintQualityList when it has entries, and from HpPrinterResolutionList otherwise.
 * In the print-quality case it also creates or reuses an hp:JobUserResolution feature at the
 * document root. Both methods change the passed document in place and return nothing.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex;
using System;
using System.Linq;
using Windows.Data.Xml.Dom;
using BidiTemplates = BIDIManager.Templates;

namespace PDCManager
{
		/// <summary>
		/// Rewrites the output-quality and resolution features of the capability document from the
		/// device's print-quality and resolution lists.
		/// </summary>
		public class PrintQualityHandler : Interfaces.IPDCFeatureHandler
		{
				/// <summary>
				/// Builds option and scored-property elements inside the document passed to each
				/// call.
				/// </summary>
				private readonly PelbeVex.Interfaces.ICommonUtil _objCommonUtil;
				private readonly RalbeTia.IPSALogger _log;
				/// <summary>
				/// Decides whether an option name already exists under a feature node, which lets
				/// the resolution lists skip entries already present.
				/// </summary>
				private readonly PelbeVex.Interfaces.IXmlUtility _xmlUtility;
				/// <summary>
				/// Looks up features by prefixed name plus a namespace declaration string that
				/// binds the prefix.
				/// </summary>
				private readonly PelbeVex.Interfaces.IXmlManager _xmlManager;
				public PrintQualityHandler(
						RalbeTia.IPSALogger logger,
						PelbeVex.Interfaces.ICommonUtil commonUtilObj,
						PelbeVex.Interfaces.IXmlUtility xmlUtility,
						PelbeVex.Interfaces.IXmlManager xmlManager)
				{
						this._objCommonUtil = commonUtilObj;
						this._xmlUtility = xmlUtility;
						this._log = logger;
						this._xmlManager = xmlManager;
				}


				/// <summary>
				/// The quality call runs first, so the resolution update only sees the document
				/// after the quality options have been replaced.
				/// </summary>
				public void Update(XmlDocument pdc, BidiTemplates.BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
				{

						try
						{

								UpdatePageOutputQuality(pdc, ippBidiData);

								UpdatePageResolution(pdc, ippBidiData);
						}
						catch (Exception ex)
						{
								// A failure in the quality update also skips the resolution
								// update, because both calls share one try block.
								_log.E(() => ex.Message, () => ex);
						}


				}

				/// <summary>
				/// Updates the page output quality.
				/// </summary>
				/// <param name="pdc">The PDC.</param>
				/// <param name="ippBidiData">The ipp bidi data.</param>
				public void UpdatePageOutputQuality(XmlDocument pdc, BidiTemplates.BidiDataTemplate ippBidiData)
				{
						// Returns null when the feature is absent, and the method then leaves the
						// document unchanged.
						var pageOutputQuality = _xmlManager.GetXmlNodeByNameNS(pdc, "psk:PageOutputQuality", "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");

						if (pageOutputQuality == null)
								return;


						// ToList snapshots the children so that removing them does not disturb the
						// enumeration. Every option is replaced by a single Photographic default.
						foreach (var childNode in pageOutputQuality.ChildNodes.ToList().Where(node => node.LocalName != null))
						{
								pageOutputQuality.RemoveChild(childNode);
						}

						// The element is created through the feature's OwnerDocument so it belongs
						// to the same document it is appended to.
						var firstSelectedPhotographicNode = pageOutputQuality.OwnerDocument.CreateElementNS(
								"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords",
								"psk:Photographic");

						// The psf2:psftype attribute marks the element as an Option in the Print
						// Schema framework 2 namespace.
						firstSelectedPhotographicNode.SetAttributeNS(
								"http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
								"psf2:psftype",
								"Option");

						firstSelectedPhotographicNode.SetAttributeNS(
								"http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
								"psf2:default",
								"true");

						pageOutputQuality.AppendChild(firstSelectedPhotographicNode);
				}

				/// <summary>
				/// Updates the page resolution.
				/// </summary>
				/// <param name="pdc">The PDC.</param>
				/// <param name="ippBidiData">The ipp bidi data.</param>
				public void UpdatePageResolution(XmlDocument pdc, BidiTemplates.BidiDataTemplate ippBidiData)
				{
						// This lookup can come back null; only the resolution-list branch below
						// checks for that.
						var pageResolution = _xmlManager.GetXmlNodeByNameNS(pdc, "psk:PageResolution", "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");


						// When print-quality entries exist, the resolution list is not used at
						// all; the two lists are alternatives.
						if (ippBidiData.HpPrintQualityList.Count > 0)
						{
								// An existing hp:JobUserResolution feature is reused, so repeated
								// updates extend one feature instead of adding another.
								var jobUserResolutionNode = _xmlManager.GetXmlNodeByNameNS(pdc, "hp:JobUserResolution", "xmlns:hp=\"http://schemas.hp.com/ptpc/2006/1\"");

								if (jobUserResolutionNode == null)
								{
										// A missing feature is created as a direct child of the
										// document element and marked with psftype Feature.
										var jobUserResolution = pdc.DocumentElement.OwnerDocument.CreateElementNS(
										"http://schemas.hp.com/ptpc/2006/1", "hp:JobUserResolution");

										jobUserResolution.SetAttributeNS(
											"http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
											"psf2:psftype",
											"Feature");

										pdc.DocumentElement.AppendChild(jobUserResolution);

										jobUserResolutionNode = jobUserResolution;

								}


								foreach (var item in ippBidiData.HpPrintQualityList)
								{
										// An item is added only when CheckNodePresent reports no
										// node with its option name, so an existing option is left
										// as it is.
										if (!_xmlUtility.CheckNodePresent(jobUserResolutionNode, item.PqOptionName, _log))
										{

												if (item.PqOptionName.StartsWith("psk"))
												{
														// Changing the psk prefix to hp alters the shared
														// list item itself, so later readers see the new
														// name. The element is then created in the IXVEVO
														// namespace.
														item.PqOptionName = item.PqOptionName.Replace("psk", "hp");
												}


												var attributeNode = jobUserResolutionNode.OwnerDocument.CreateElementNS(
													"http://schemas.hp.com/ptpc/2006/1",
													item.PqOptionName);

												attributeNode.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
														"psf2:psftype",
														"Option");

												// The display string and the optimal resolution go
												// into the option as scored properties typed
												// xsd:string and xsd:integer.
												var displayString = _objCommonUtil.CreateScoredPropertyXmlDoc(pdc,
														"http://schemas.hp.com/ptpc/2006/1",
														"hp:DisplayString",
														"ScoredProperty",
														"", "xsd:string",
														item.PqDisplayStringName);

												attributeNode.AppendChild(displayString);

												var optimalRes = _objCommonUtil.CreateScoredPropertyXmlDoc(pdc,
														"http://schemas.hp.com/ptpc/2006/1",
														"hp:OptimalRes",
														"ScoredProperty",
														"", "xsd:integer",
														item.PqOptimalRes.ToString());

												attributeNode.AppendChild(optimalRes);

												// Every item whose PqType equals PrintQualityDefault
												// is marked default, so duplicate PqType values can
												// produce more than one default.
												attributeNode.SetAttributeNS(
												"http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
												"psf2:default",
												item.PqType == ippBidiData.PrintQualityDefault ? "true" : "false");

												jobUserResolutionNode.AppendChild(attributeNode);
										}
								}

								foreach (var item in ippBidiData.HpPrintQualityList)
								{
										// An unmapped resolution has no option name, so the entry
										// is skipped.
										_ = PelbeVex.FeatureMapper.PrintResolution_Map.TryGetValue(item.PqOptimalRes.ToString(), out var mappedValue);

										if (string.IsNullOrEmpty(mappedValue))
										{
												continue;
										}

										if (!_xmlUtility.CheckNodePresent(pageResolution, mappedValue, _log))
										{
												// For example, with entries at 600 and 1200 and a
												// default XRes of 600, only the 600 option gets
												// default "true".
												XmlElement newselectedPrintResOption = _objCommonUtil.CreateOptionNodeXmlDoc(
														pdc,
														"http://schemas.hp.com/ptpc/2006/1",
														mappedValue,
														"Option",
														item.PqOptimalRes == ippBidiData.HpPrinterResolutionDefault.XRes ? "true" : "false",
														"",
														"");

												// Both axes take PqOptimalRes, so 600 yields
												// ResolutionX 600 and ResolutionY 600.
												XmlElement printResolutionX = _objCommonUtil.CreateScoredPropertyXmlDoc(
														pdc,
														"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords",
														"psk:ResolutionX",
														"ScoredProperty",
														string.Empty,
														"xsd:integer",
														item.PqOptimalRes.ToString());

												newselectedPrintResOption.AppendChild(printResolutionX);

												printResolutionX = _objCommonUtil.CreateScoredPropertyXmlDoc(pdc,
														"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords",
														"psk:ResolutionY",
														"ScoredProperty",
														string.Empty,
														"xsd:integer",
														item.PqOptimalRes.ToString());

												newselectedPrintResOption.AppendChild(printResolutionX);

												// An option whose mapped name already exists under
												// PageResolution is skipped, and so is an item with
												// no mapping.
												pageResolution.AppendChild(newselectedPrintResOption);
										}
								}
						}
						else if (ippBidiData.HpPrinterResolutionList.Count > 0 && pageResolution != null)
						{
								// This branch runs only when the print-quality list is empty and
								// the PageResolution feature exists.
								foreach (var item in ippBidiData.HpPrinterResolutionList)
								{
										// The return value is ignored; an unmapped XRes leaves
										// mappedValue null, and the check below skips the entry.
										PelbeVex.FeatureMapper.PrintResolution_Map.TryGetValue(item.XRes.ToString(), out var mappedValue);

										if (!string.IsNullOrEmpty(mappedValue))
										{
												if (!_xmlUtility.CheckNodePresent(pageResolution, mappedValue, _log))
												{
														// Mapped names default to the IXVEVO namespace; only
														// names with a psk prefix go in the Microsoft
														// keyword namespace.
														string namespaceName = "http://schemas.hp.com/ptpc/2006/1";

														if (mappedValue.StartsWith("psk"))
														{
																namespaceName = "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords";
														}
														else if (mappedValue.StartsWith("ns0000"))
														{
																// Mapped names with an ns0000 prefix are written
																// with the hp prefix in the IXVEVO namespace.
																mappedValue = mappedValue.Replace("ns0000", "hp");
														}
														XmlElement newselectedPhotoResPrintOption;
														// Only XRes is compared with the default, so entries
														// that share an XRes but differ in YRes are all
														// marked default.
														if (item.XRes == ippBidiData.HpPrinterResolutionDefault.XRes)
														{
																newselectedPhotoResPrintOption = _objCommonUtil.CreateOptionNodeXmlDoc(pdc, namespaceName, mappedValue, "Option", "true", "", "");
														}
														else
														{
																newselectedPhotoResPrintOption = _objCommonUtil.CreateOptionNodeXmlDoc(pdc, namespaceName, mappedValue, "Option", "false", "", "");
														}

														XmlElement printResolutionX = _objCommonUtil.CreateScoredPropertyXmlDoc(pdc, "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:ResolutionX", "ScoredProperty", "", "xsd:integer", item.XRes.ToString());
														newselectedPhotoResPrintOption.AppendChild(printResolutionX);

														// Unlike the print-quality branch, ResolutionY here
														// comes from YRes, so a 600x300 entry gives X 600
														// and Y 300.
														printResolutionX = _objCommonUtil.CreateScoredPropertyXmlDoc(pdc, "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:ResolutionY", "ScoredProperty", "", "xsd:integer", item.YRes.ToString());
														newselectedPhotoResPrintOption.AppendChild(printResolutionX);

														// The option is appended with both scored properties
														// attached, one option for each mapped and
														// not-yet-present resolution.
														pageResolution.AppendChild(newselectedPhotoResPrintOption);
												}
										}
								}
						}
				}
		}
}
