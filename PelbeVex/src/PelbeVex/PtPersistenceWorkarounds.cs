/*
 * Corrects a print ticket with values cached per queue by the persistence manager.
 * ModifyPrintTicketXmlPersistenceIssues parses the ticket text twice. The first parse, into an
 * XElement, only finds which prefix the ticket binds to the vendor namespace URI. The second gives
 * an XmlDocument that is edited in place and returned through modifiedPt. Five updates then run on
 * that document. Two remove ParameterInit nodes that do not fit the selected scaling and
 * media-size options. Three copy job storage, account id and PIN values from persistence nodes
 * into features and parameters. GetPersistedJobNameOrDefault reads the cached job name separately.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;

namespace PelbeVex
{
    public class PtPersistenceWorkarounds : IPtPersistenceWorkarounds
    {
        private readonly RalbeTia.IPSALogger _log;
        private readonly IXElementWrapper _xElement;
        private readonly IStringWrapper _string;
        private readonly IPersistenceManager _persistenceManager;
        private readonly IXmlManager _xmlManager;

        public PtPersistenceWorkarounds(
            RalbeTia.IPSALogger logger,
            IXElementWrapper xElement,
            IStringWrapper stringw,
            IPersistenceManager persistenceManager,
            IXmlManager xmlManager
            )
        {
            _log = logger;
            _xElement = xElement;
            _string = stringw;
            _persistenceManager = persistenceManager;
            _xmlManager = xmlManager;
        }

        /// <summary>
        /// Returns false with modifiedPt null only when the XElement parse gives null. Otherwise
        /// the document comes from the wrapper and is changed in place, and the result is true when
        /// any update reports a change.
        /// </summary>
        public bool ModifyPrintTicketXmlPersistenceIssues(string pt, string queueName, out XmlDocument modifiedPt)
        {
            XElement queueLevelPt = _xElement.Parse(pt, LoadOptions.None);

            if (queueLevelPt == null)
            {
                modifiedPt = null;
                return false;
            }

            string hpPrefix = queueLevelPt.GetPrefixOfNamespace("http://schemas.hp.com/ptpc/2006/1");
            var ptWrapper = _xmlManager.ParseXml<IXmlPrintTicketWrapper>(pt);
            
            modifiedPt = ptWrapper.Xml;
            ptWrapper.Initialize(modifiedPt);

            // When the ticket declares no prefix for that namespace, one is declared on the root,
            // so the prefixed names built later by the update methods resolve.
            if (_string.IsNullOrWhiteSpace(hpPrefix))
            {
                hpPrefix = "hp";
                modifiedPt.DocumentElement.SetAttribute($"xmlns:{hpPrefix}", "http://schemas.hp.com/ptpc/2006/1");
            }

            // The single | operators evaluate every operand even after one returns true, so none
            // of the five updates is skipped.
            return UpdatePtWithScalingParamInits(modifiedPt, queueName, hpPrefix)
                | UpdatePtWithCustomMediaSizeParamInits(modifiedPt, queueName)
                | UpdatePtWithJobStorageVars(ptWrapper, queueName)
                | UpdatePtWithAccountId(ptWrapper, queueName)
                | UpdatePtWithJobStoragePin(ptWrapper, queueName, hpPrefix);
        }

        /// <summary>
        /// Both helpers run because of the non-short-circuit |, and both read the same queue's
        /// cache wrapper.
        /// </summary>
        private bool UpdatePtWithJobStorageVars(IXmlPrintTicketWrapper ptWrapper, string queueName)
        {
            PelbeVex.Helpers.Xml.Interfaces.IXmlPersistenceCacheWrapper persistenceWrapper = _persistenceManager.GetPersistenceCacheWrapper(queueName);

            return SetJobStorageOptions(ptWrapper, persistenceWrapper)
            | SetJobStorageFeatures(ptWrapper, persistenceWrapper);

        }

        /// <summary>
        /// Returns false without changes unless the JobStorage node's Valid attribute is exactly
        /// "true" (a case-sensitive compare) and its JobStoragePrivateSecureDpb attribute is not
        /// "true". The two feature values are then compared ignoring case, so "TRUE" selects On and
        /// any other text selects Off.
        /// </summary>
        private bool SetJobStorageFeatures(IXmlPrintTicketWrapper ptWrapper, IXmlPersistenceCacheWrapper persistenceWrapper)
        {
            PelbeVex.Helpers.Xml.Interfaces.IXmlPersistenceCacheNodeWrapper psNode = persistenceWrapper.CreateOrGetPersistenceNode(PSNS.Ns0000.JobStorage.LocalName);

            if (!psNode.GetAttribute("Valid").Equals("true"))
            {
                return false;
            }

            if (psNode.GetAttribute(PSNS.Ns0000.JobStoragePrivateSecureDpb.LocalName).Equals("true"))
            {
                return false;
            }

            var jobStorageDune = PSNS.Ns0000.JobStorageDune;
            var jobDeleteJobStorageDune = PSNS.Ns0000.JobDeleteJobStorageDune;

            bool jobStorageDuneValue = psNode.GetAttribute(jobStorageDune.LocalName).Equals("true", StringComparison.OrdinalIgnoreCase);
            bool jobDeleteJobStorageDuneValue = psNode.GetAttribute(jobDeleteJobStorageDune.LocalName).Equals("true", StringComparison.OrdinalIgnoreCase);

            Func<bool,XName> toPickOne = (bool x) => x ? PSNS.Ns0000.On : PSNS.Ns0000.Off;

            ptWrapper.AddNewPickOneFeature( jobStorageDune, toPickOne(jobStorageDuneValue));
            ptWrapper.AddNewPickOneFeature( jobDeleteJobStorageDune, toPickOne(jobDeleteJobStorageDuneValue));

            return true;
        }

        /// <summary>
        /// Requires Valid to be exactly "true". The job-name feature picks JobNameCustom only when
        /// the stored attribute equals that option's local name, and otherwise falls back to
        /// JobName. The user-name feature does the same with UserNameCustom and UserName. The
        /// stored UserName and JobName attributes become the JobUserName and JobName parameter
        /// values.
        /// </summary>
        private static bool SetJobStorageOptions(IXmlPrintTicketWrapper ptWrapper, IXmlPersistenceCacheWrapper persistenceWrapper)
        {
            PelbeVex.Helpers.Xml.Interfaces.IXmlPersistenceCacheNodeWrapper node = persistenceWrapper.CreateOrGetPersistenceNode(PSNS.Ns0000.JobVars.LocalName);

            if (!node.GetAttribute("Valid").Equals("true"))
            {
                return false;
            }
    
            var jobUserName = PSNS.Ns0000.JobUserName;
            var jobName = PSNS.Ns0000.JobName;
            var jobStorageJobName = PSNS.Ns0000.JobStorageJobName;
            var jobStorageUserName = PSNS.Ns0000.JobStorageUserName;

            string username = node.GetAttribute(PSNS.Ns0000.UserName.LocalName);
            string jobname = node.GetAttribute(PSNS.Ns0000.JobName.LocalName);
            var jobStorageJobNameOptionName = node.GetAttribute(jobStorageJobName.LocalName) == PSNS.Ns0000.JobNameCustom.LocalName ? PSNS.Ns0000.JobNameCustom : PSNS.Ns0000.JobName;
            var jobStorageUserNameOptionName = node.GetAttribute(jobStorageUserName.LocalName) == PSNS.Ns0000.UserNameCustom.LocalName ? PSNS.Ns0000.UserNameCustom : PSNS.Ns0000.UserName;
            
            ptWrapper.AddNewPickOneFeature( jobStorageJobName, jobStorageJobNameOptionName);
            ptWrapper.AddNewPickOneFeature( jobStorageUserName, jobStorageUserNameOptionName);
            ptWrapper.AddNewParameterInit( jobUserName, username);
            ptWrapper.AddNewParameterInit( jobName, jobname);
            return true;
        }

        /// <summary>
        /// Only a null accountIdValue attribute skips the update; an empty value is still written
        /// as the JobAccountId parameter.
        /// </summary>
        private bool UpdatePtWithAccountId(IXmlPrintTicketWrapper  ptWrapper, string queueName)
        {
            PelbeVex.Helpers.Xml.Interfaces.IXmlPersistenceCacheNodeWrapper node = _persistenceManager.GetPersistenceCacheWrapper(queueName).CreateOrGetPersistenceNode(PSNS.Ns0000.JobAccountId.LocalName);

            if (node.GetAttribute("accountIdValue") == null)
            {
                return false;
            }

            var jobAccountIdName = PSNS.Ns0000.JobAccountId;
            string accountIdValue = node.GetAttribute("accountIdValue");

            ptWrapper.AddNewParameterInit( jobAccountIdName, accountIdValue);
            return true;
        }

        /// <summary>
        /// Requires Valid to be exactly "true". The PIN is added as a parameter. The private-secure
        /// feature is replaced by passing both the feature name and the stored option name
        /// qualified with hpPrefix. For example, with prefix ns1 and stored value V, the option
        /// passed is ns1:V.
        /// </summary>
        private bool UpdatePtWithJobStoragePin(IXmlPrintTicketWrapper ptWrapper, string queueName, string hpPrefix)
        {
            PelbeVex.Helpers.Xml.Interfaces.IXmlPersistenceCacheWrapper persistenceWrapper = _persistenceManager.GetPersistenceCacheWrapper(queueName);
            PelbeVex.Helpers.Xml.Interfaces.IXmlPersistenceCacheNodeWrapper node = persistenceWrapper.CreateOrGetPersistenceNode(PSNS.Ns0000.JobPin.LocalName);

            if (!node.GetAttribute("Valid").Equals("true"))
            {
                return false;
            }
          
            var jobPinName = PSNS.Ns0000.JobPin;
            var jobStoragePrivateSecureName = PSNS.Ns0000.JobStoragePrivateSecure;

            string jobStoragePrivateSecureValue = node.GetAttribute(PSNS.Ns0000.JobStoragePrivateSecure.LocalName);
            string jobPinValue = node.GetAttribute(PSNS.Ns0000.JobPin.LocalName);

            ptWrapper.AddNewParameterInit( jobPinName, jobPinValue);
            ptWrapper.ReplaceExistingFeatureNode( $"{hpPrefix}:{jobStoragePrivateSecureName.LocalName}",  $"{hpPrefix}:{jobStoragePrivateSecureValue}");
            return true;
        }

        /// <summary>
        /// A null document or an empty queue name returns false without touching the ticket.
        /// </summary>
        private bool UpdatePtWithCustomMediaSizeParamInits(XmlDocument ptDocument, string queueName)
        {
            bool returnValue = false;

            if (ptDocument == null || string.IsNullOrEmpty(queueName))
            {
                return returnValue;
            }

            // The element steps resolve through the bindings passed here, but the @name test
            // compares text, so the feature must be written as psk:PageMediaSize. The option name
            // is split on ':' to take its local part: psk:X gives X, and an unprefixed X stays X.
            var selectedPageMediaSize = _xmlManager.GetXmlNodeByPathNS(ptDocument, 
                "//psf:Feature [@name = 'psk:PageMediaSize']/psf:Option/@name",
                "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\" xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\"")?.NodeValue?.ToString()?.Split(':');

            string selectedPageMediaSizeLocalName = string.Empty;

            if (selectedPageMediaSize != null)
            {
                selectedPageMediaSizeLocalName = selectedPageMediaSize.Length <= 1 ? selectedPageMediaSize[0] : selectedPageMediaSize[1];
            }

            //if PageMediaSize is not custom, remove existing psk:mediaSizeHeight/Width
            if (selectedPageMediaSizeLocalName != PSNS.Psk.CustomMediaSize.LocalName)
            {
                // A missing PageMediaSize option leaves the local name empty, which also counts as
                // not custom, so both size parameters are removed in that case too.
                returnValue |= RemovePrintTicketParameterInitValue(
                ptDocument,
                PSNS.Psk.PageMediaSizeMediaSizeHeight.LocalName,
                PSNS.Psk.Namespace.NamespaceName,
                "psk");

                returnValue |= RemovePrintTicketParameterInitValue(
                ptDocument,
                PSNS.Psk.PageMediaSizeMediaSizeWidth.LocalName,
                PSNS.Psk.Namespace.NamespaceName,
                "psk");

                return returnValue;
            }
            return returnValue;
        }

        /// <summary>
        /// True only when the ParameterInit was found and had a parent, and RemoveChild returned a
        /// node; when nothing is found, it returns false.
        /// </summary>
        private bool RemovePrintTicketParameterInitValue(XmlDocument ptDocument, string name, string ns, string prefix)
        {

            var node = SelectParameterInit(ptDocument, name, ns, prefix);
            return node?.ParentNode?.RemoveChild(node) != null;
        }

        /// <summary>
        /// The prefix both binds ns for the query and forms the compared name text. With prefix psk
        /// and name N, it matches a ParameterInit whose name attribute is exactly psk:N. A ticket
        /// that writes the name with another prefix is not matched, which is why the
        /// vendor-namespace calls pass the hpPrefix found in the ticket.
        /// </summary>
        private IXmlNode SelectParameterInit(XmlDocument ptDocument, string name, string ns, string prefix)
        {
            return _xmlManager.GetXmlNodeByPathNS(ptDocument,
                $"//psf:ParameterInit [@name = '{prefix}:{name}']",
                $"xmlns:{prefix}=\"{ns}\" xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\"");
        }

        /// <summary>
        /// Keeps only the ParameterInits that fit the selected PageScaling option. CustomSquare
        /// keeps the scale and drops the three target media size parameters. The two fit options
        /// keep the target size and drop the scale. Any other or missing option drops all four.
        /// Exceptions are logged, and the changes made before the exception are still reported.
        /// </summary>
        private bool UpdatePtWithScalingParamInits(XmlDocument ptDocument, string queueName, string hpPrefix)
        {
            bool returnValue = false;

            try
            {
                var selectedPageScaleOption = _xmlManager.GetXmlNodeByPathNS(ptDocument,
                    "//psf:Feature [@name = 'psk:PageScaling']/psf:Option/@name",
                    "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\" xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\"")?.NodeValue?.ToString()?.Split(':');

                string selectedPageScaleOptionLocalName = string.Empty;

                if (selectedPageScaleOption != null)
                {
                    selectedPageScaleOptionLocalName = selectedPageScaleOption.Length <= 1 ? selectedPageScaleOption[0] : selectedPageScaleOption[1];
                }

                if (selectedPageScaleOptionLocalName == PSNS.Psk.CustomSquare.LocalName)
                {
                    returnValue |= RemovePrintTicketParameterInitValue(ptDocument, PSNS.Ns0000.PageScalingTargetMediaSizeHeight.LocalName, "http://schemas.hp.com/ptpc/2006/1", hpPrefix);
                    returnValue |= RemovePrintTicketParameterInitValue(ptDocument, PSNS.Ns0000.PageScalingTargetMediaSizeWidth.LocalName, "http://schemas.hp.com/ptpc/2006/1", hpPrefix);
                    returnValue |= RemovePrintTicketParameterInitValue(ptDocument, PSNS.Ns0000.PageScalingTargetMediaSizeName.LocalName, "http://schemas.hp.com/ptpc/2006/1", hpPrefix);
                    return returnValue;
                }
                else if (selectedPageScaleOptionLocalName == PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize.LocalName 
                    || selectedPageScaleOptionLocalName == PSNS.Ns0000.FitToRoll.LocalName )
                {
                    returnValue |= RemovePrintTicketParameterInitValue(ptDocument, PSNS.Psk.PageScalingScale.LocalName, PSNS.Psk.Namespace.NamespaceName, "psk");
                    return returnValue;

                }
                returnValue |= RemovePrintTicketParameterInitValue(ptDocument, PSNS.Psk.PageScalingScale.LocalName, PSNS.Psk.Namespace.NamespaceName, "psk");
                returnValue |= RemovePrintTicketParameterInitValue(ptDocument, PSNS.Ns0000.PageScalingTargetMediaSizeHeight.LocalName, "http://schemas.hp.com/ptpc/2006/1", hpPrefix);
                returnValue |= RemovePrintTicketParameterInitValue(ptDocument, PSNS.Ns0000.PageScalingTargetMediaSizeWidth.LocalName, "http://schemas.hp.com/ptpc/2006/1", hpPrefix);
                returnValue |= RemovePrintTicketParameterInitValue(ptDocument, PSNS.Ns0000.PageScalingTargetMediaSizeName.LocalName, "http://schemas.hp.com/ptpc/2006/1", hpPrefix);
                return returnValue;
            }
            catch (Exception ex)
            {
                _log.E(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns null unless the JobVars node's Valid attribute is exactly "true" and the stored
        /// job name is not blank.
        /// </summary>
        public string GetPersistedJobNameOrDefault(string queueName)
        {
            IXmlPersistenceCacheNodeWrapper node = _persistenceManager.GetPersistenceCacheWrapper(queueName)
                .CreateOrGetPersistenceNode(PSNS.Ns0000.JobVars.LocalName);

            string jobname = node.GetAttribute(PSNS.Ns0000.JobName.LocalName);

            if (!node.GetAttribute("Valid").Equals("true") || _string.IsNullOrWhiteSpace(jobname))
            {
                return null;
            }

            return jobname;
        }
    }
}
