/*
 * Builds the JobDeviceLanguage feature of a print device capabilities document and picks the
 * printer's default page description language. The default comes first from a product-types entry
 * found for the device CID in a packaged productcaps.xml. When that gives nothing, a fixed
 * priority order over the formats the printer reports decides. The default selects the device
 * property bag that is saved for the printer and written back into the bidi data, along with every
 * bag the converter holds. Last, one option is appended per recognised document format, marked
 * true when it matches the default, and the feature is attached to the document root.
 */
using PelbeVex;
using PelbeVex.Helpers.Xml;
using PelbeVex.Interfaces;
using System;
using System.IO;
using System.Linq;
using Windows.ApplicationModel;
using Windows.Data.Xml.Dom;
using BidiLogging = BIDIManager;
using IXVEVO.PSA.PrintSchema.Namespaces;


namespace PDCManager
{
		public class PDLHandler : Interfaces.IPDCFeatureHandler
		{
				private readonly RalbeTia.IPSALogger _log;
				private readonly ICommonUtil _objCommonUtil;
				private readonly IDevicePropertyBagConverter _converter;
				private IPersistenceManager _persistenceManager;

				public PDLHandler(RalbeTia.IPSALogger log, ICommonUtil commonUtilObj, IDevicePropertyBagConverter converter, IPersistenceManager persistenceManager)
				{
						_log = log;
						_objCommonUtil = commonUtilObj;
						_converter = converter;
						_persistenceManager = persistenceManager;
				}


				/// <summary>
				/// strDefaultPdl is assigned only when a default is found; otherwise the caller's
				/// value passes unchanged to the converter below.
				/// </summary>
				public void Update(XmlDocument pdc, BIDIManager.Templates.BidiDataTemplate bidiData, string printerName, ref string strDefaultPdl)
				{
						_log.I(() => "AddJobDeviceLanguage() Started");

						// Declared outside the try so the catch can still attach whatever options
						// were added before an exception.
						XmlElement newSelectedFeatureRootNode = null;
						try
						{
								newSelectedFeatureRootNode = _objCommonUtil.CreateOptionNodeXmlDoc(pdc,
										"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords",
										"psk:JobDeviceLanguage",
										"Feature", "", "", "");
								_log.I(() => "document-format-supported query succeded");


								string cid = bidiData.DeviceCID;
								string productTypes = string.Empty;

								if (!string.IsNullOrEmpty(cid))
								{
										// productcaps.xml is resolved against the installed
										// package's location, under this relative folder.
										string relativePath = Path.Combine("IXVEVO.PSA.PELMELIAPrintLib", "Snapshot", "DPB");
										var currentPackage = Package.Current;
										string feature_CoreFilesFolder = Path.Combine(currentPackage.InstalledLocation.Path, relativePath);
										XmlDocument productxml = _objCommonUtil.LoadXML(feature_CoreFilesFolder, "productcaps.xml");

										// A failed lookup is only logged: productTypes stays empty
										// and the fixed priority list below decides the default.
										try
										{
												// Locate the <CID> element with the matching name
												var cidNode = productxml.SelectSingleNode($"//CID[@name='{cid}']");

												if (cidNode != null)
												{
														// Extract the productTypes attribute
														productTypes = cidNode.Attributes.GetNamedItem("productTypes")?.InnerText;
												}
										}
										catch (Exception ex)
										{
												_log.E(() => ex); // Log the error
										}
								}




								// Dictionary to hold the default PDL
								var dicPdlDefault = new System.Collections.Generic.Dictionary<string, bool>();
								string pdlType = string.Empty;

								// Retrieve PDF passthrough settings from data and persistence manager
								bool isPdfPassThroughSupported = bidiData.PdfPassthroughSupported &&
																																 _persistenceManager.GetFeaturePersistenceNode(printerName, PSNS.Ns0000.PagePdfPassthroughActivated.LocalName)?.InnerText != PSNS.Ns0000.Disabled.LocalName;

								// Check if product types contain expected format
								if (!string.IsNullOrEmpty(productTypes) && productTypes.Contains("_"))
								{
										// Ensure ADBPDF is appended correctly
										if (bidiData.PdfPassthroughSupported && !productTypes.Contains("Product_ADBPDF", StringComparison.OrdinalIgnoreCase))
										{
												// This uses the device flag, not the persisted
												// setting. When the entry lacks ADBPDF it is put
												// first, e.g. "Product_PCL6" becomes
												// "Product_ADBPDF,Product_PCL6".
												productTypes = "Product_ADBPDF," + productTypes;
										}

										// Parse PDL based on the presence of commas
										var typeEntries = productTypes.Split(",");
										// With several entries, the ADBPDF one is chosen when
										// passthrough is active, otherwise the first other entry,
										// each falling back to the first entry. The text after the
										// first underscore becomes the key. Example:
										// "Product_ADBPDF,Product_PCL6" gives "ADBPDF" when active
										// and "PCL6" when disabled. A chosen entry without an
										// underscore throws, and the outer catch handles it.
										pdlType = productTypes.Contains(",")
												? (isPdfPassThroughSupported
														? typeEntries.FirstOrDefault(t => t.Contains("Product_ADBPDF", StringComparison.OrdinalIgnoreCase)) ?? typeEntries[0]
														: typeEntries.FirstOrDefault(t => !t.Contains("Product_ADBPDF", StringComparison.OrdinalIgnoreCase)) ?? typeEntries[0]).Split("_")[1]
												: productTypes.Split("_")[1];

										// Keys from this branch are short names such as PCL6 or
										// PCL3, which the option loop checks alongside the MIME
										// types.
										dicPdlDefault.Add(pdlType, true);
								}

								// Assign default PDL if not already present
								if (dicPdlDefault.Count == 0)
								{
										// Without a product-type default, the first reported
										// format in this order wins: PCL XL, PCL, PDF, PCLm,
										// PostScript. The dictionary therefore never holds more
										// than one key.
										if (bidiData.DocumentFormatPdlList.Contains("application/vnd.hp-PCLXL"))
										{
												dicPdlDefault.Add("application/vnd.hp-PCLXL", true);
										}
										else if (bidiData.DocumentFormatPdlList.Contains("application/vnd.hp-PCL"))
										{
												dicPdlDefault.Add("application/vnd.hp-PCL", true);
										}
										else if (bidiData.DocumentFormatPdlList.Contains("application/pdf"))
										{
												dicPdlDefault.Add("application/pdf", true);
										}
										else if (bidiData.DocumentFormatPdlList.Contains("application/PCLm"))
										{
												dicPdlDefault.Add("application/PCLm", true);
										}
										else if (bidiData.DocumentFormatPdlList.Contains("application/postscript"))
										{
												dicPdlDefault.Add("application/postscript", true);
										}
								}
								// Capture default PDL based on condition
								if (dicPdlDefault.Count > 0)
								{
										// With a single key, FirstOrDefault is simply that key.
										strDefaultPdl = dicPdlDefault.FirstOrDefault().Key;
										_log.I(() => $"Default PDL={dicPdlDefault.FirstOrDefault().Key}");
								}

								// The converter is loaded with the reported DPB data and the copy
								// and collate flags before the default bag and the full set are
								// requested from it.
								_converter.Initialize(
									bidiData.DPBData,
									bidiData.CanPrinterDoCopies,
									bidiData.CanPrinterDoCollate);
								var devicePropertyBag = _converter.GetDPB(strDefaultPdl);

								_objCommonUtil.SaveDevicePropertyBag(devicePropertyBag, printerName);

								// Replaces the reported DPB data with the bag for the chosen
								// default; a null bag leaves DPBData null.
								// UserMarginHandler.IsDefaultNode reads this value to find the
								// margin default.
								bidiData.DPBData = devicePropertyBag?.InnerXml;
								// Each converter bag is serialized and reloaded into a new XML
								// document, so every wrapper holds its own document, keyed as in
								// the converter.
								bidiData.DPBs = _converter.GetDPBs()
										.Select(pair =>
										{
												XmlDevicePropertyBagWrapper Wrapper = new XmlDevicePropertyBagWrapper();
												Windows.Data.Xml.Dom.XmlDocument xmlDoc = new Windows.Data.Xml.Dom.XmlDocument();
												xmlDoc.LoadXml(pair.Value.InnerXml);
												Wrapper.Initialize(xmlDoc);
												return new System.Collections.Generic.KeyValuePair<string, PelbeVex.Helpers.Xml.Interfaces.IXmlDevicePropertyBagWrapper>(pair.Key, Wrapper);
										})
										.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

								// Only PCL XL, PDF, PCL and PCLm produce options, matched
								// case-insensitively; any other reported format adds nothing. An
								// option is true when the default names it by MIME type or by its
								// short product name.
								foreach (var docFormat in bidiData.DocumentFormatPdlList)
								{

										string attrvalue;
										XmlElement newselectedOption;
										if (string.Equals(docFormat, "application/vnd.hp-PCLXL", StringComparison.OrdinalIgnoreCase))
										{

												if (dicPdlDefault.ContainsKey(docFormat) || dicPdlDefault.ContainsKey("PCL6"))
												{
														attrvalue = "true";
												}
												else
												{
														attrvalue = "false";
												}
												newselectedOption = _objCommonUtil.CreateOptionNodeXmlDoc(pdc,
												 "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords",
												 "psk:PCL-XL",
												 "Option", attrvalue, "", "");

												newSelectedFeatureRootNode.AppendChild(newselectedOption);
												_log.I(() => "Added PDL=" + docFormat);

										}
										else if (string.Equals(docFormat, "application/pdf", StringComparison.OrdinalIgnoreCase))
										{
												if (dicPdlDefault.ContainsKey(docFormat) || dicPdlDefault.ContainsKey("PDF") || dicPdlDefault.ContainsKey("ADBPDF"))
												{
														attrvalue = "true";
												}
												else
												{
														attrvalue = "false";
												}
												newselectedOption = _objCommonUtil.CreateOptionNodeXmlDoc(pdc,
												 "http://schemas.hp.com/ptpc/2006/1",
												 "hp:pdf",
												 "Option", attrvalue, "", "");

												newSelectedFeatureRootNode.AppendChild(newselectedOption);
												_log.I(() => "Added PDL=" + docFormat);

										}
										else if (string.Equals(docFormat, "application/vnd.hp-PCL", StringComparison.OrdinalIgnoreCase))
										{
												bool isPcl = dicPdlDefault.ContainsKey(docFormat);
												bool isPcl3 = dicPdlDefault.ContainsKey("PCL3");
												bool isPcl3Gui = dicPdlDefault.ContainsKey("PCL3GUIBERT");

												attrvalue = "false";
												string selectedOption = "psk:PCL";
												string nameSpaceType = "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords";

												// Since at most one default key exists, at most one
												// of these flags is true. With none, the option
												// stays psk:PCL in the keywords namespace with value
												// false.
												if (isPcl || isPcl3 || isPcl3Gui)
												{
														attrvalue = "true";

														// A PCL3 default takes precedence over PCL3GUIBERT.
														// Both switch the option to the IXVEVO namespace in
														// place of psk:PCL.
														if (isPcl3)
														{
																selectedOption = "hp:PCL3";
																nameSpaceType = "http://schemas.hp.com/ptpc/2006/1";
														}
														else if (isPcl3Gui)
														{
																selectedOption = "hp:PCL3GUIBERT";
																nameSpaceType = "http://schemas.hp.com/ptpc/2006/1";
														}
												}

												newselectedOption = _objCommonUtil.CreateOptionNodeXmlDoc(pdc,
														nameSpaceType, selectedOption, "Option", attrvalue, "", "");

												newSelectedFeatureRootNode.AppendChild(newselectedOption);
												_log.I(() => "Added PDL=" + docFormat);
										}

										else if (string.Equals(docFormat, "application/PCLm", StringComparison.OrdinalIgnoreCase))
										{

												if (dicPdlDefault.ContainsKey(docFormat) || dicPdlDefault.ContainsKey("PCLmS"))
												{
														attrvalue = "true";
												}
												else
												{
														attrvalue = "false";
												}
												newselectedOption = _objCommonUtil.CreateOptionNodeXmlDoc(pdc,
												 "http://schemas.hp.com/ptpc/2006/1",
												 "hp:PCLmS",
												 "Option", attrvalue, "", "");

												newSelectedFeatureRootNode.AppendChild(newselectedOption);
												_log.I(() => "Added PDL=" + docFormat);
										}
								}

								string xml = newSelectedFeatureRootNode.GetXml();
								// The feature is attached to the root only after all its options
								// are in place.
								pdc.DocumentElement.AppendChild(newSelectedFeatureRootNode);

						}
						catch (Exception e)
						{
								// Errors are logged at info level. A partly filled feature node is
								// still attached, so the document keeps the options added so far.
								_log.I(() => e.Message);

								if (newSelectedFeatureRootNode != null)
								{
										pdc.DocumentElement.AppendChild(newSelectedFeatureRootNode);
								}
						}
						_log.I(() => "AddJobDeviceLanguage() Ended");
				}



		}
}
