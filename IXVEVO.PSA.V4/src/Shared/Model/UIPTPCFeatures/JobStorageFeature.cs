/*
 * Adds the job storage settings to the print capabilities and print ticket when the capabilities
 * already offer the private-secure job storage feature. UpdatePTPC first binds the capabilities
 * and ticket wrappers to the two documents, because every later lookup and addition goes through
 * them. It returns early if that feature is missing. Otherwise it adds the store toggle, the
 * user-name and job-name choices with their parameters, the PIN parameter and, when supported, a
 * delete-after-print toggle whose default is read from the persistence cache.
 */
using System;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using System.Linq;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures
{
    public class JobStorageFeature : IUIPTPCFeature
    {
        readonly IXmlPrintCapabilitiesWrapper _xmlPrintCapabilitiesWrapper;
        readonly IXmlPrintTicketWrapper _xmlPrintTicketWrapper;
        readonly IXmlPersistenceCacheWrapper _xmlPersistenceWrapper;

        public JobStorageFeature(IXmlPrintCapabilitiesWrapper xmlPrintCapabilitiesWrapper, IXmlPrintTicketWrapper xmlPrintTicketWrapper, IXmlPersistenceCacheWrapper xmlPersistenceWrapper)
        {
            _xmlPrintCapabilitiesWrapper = xmlPrintCapabilitiesWrapper;
            _xmlPrintTicketWrapper = xmlPrintTicketWrapper;
            _xmlPersistenceWrapper = xmlPersistenceWrapper;
        }

        public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
        {
            _xmlPrintCapabilitiesWrapper.Initialize(pc);
            _xmlPrintTicketWrapper.Initialize(pt);

            XName privateSecure = Namespaces.PSNS.Ns0000.JobStoragePrivateSecure;
            // Without this feature, none of the job storage settings below are added to either
            // document.
            IXmlCapabilitiesPickOnePrintFeature feature = _xmlPrintCapabilitiesWrapper.GetFeature(privateSecure);

            if (feature == null)
            {
                return;
            }

            AddJobStorageStore();
            AddJobUserName();
            AddJobJobName();
            AddPinPrinting(feature);
            AddUIDeleteFromJobStorage(feature);
        }

        private void AddUIDeleteFromJobStorage(IXmlCapabilitiesPickOnePrintFeature jobStorageFeature)
        {
            // The delete toggle is offered only when the private-secure feature already has a
            // PrivateSecureDelete option.
            if (!jobStorageFeature.Options.Any(o => o.Name.Equals(Namespaces.PSNS.Ns0000.PrivateSecureDelete)))
            {
                return;
            }

            IXmlCapabilitiesPickOnePrintFeature feature = _xmlPrintCapabilitiesWrapper.AddNewPickOneFeature(Namespaces.PSNS.Ns0000.UI_DeleteFromJobStorageToggle, "DeleteFromJobStorageToggle");
            IXmlCapabilitiesPickOneFeatureOption option = GetDefaultUIDeleteOption(feature);

            // The ticket selects whichever default GetDefaultUIDeleteOption picked from the
            // persistence cache.
            _ = _xmlPrintTicketWrapper.AddNewPickOneFeature(feature.Name, option.Name);
        }

        private IXmlCapabilitiesPickOneFeatureOption GetDefaultUIDeleteOption(IXmlCapabilitiesPickOnePrintFeature feature)
        {
            // Both On and Off are always added to the toggle; the persisted flag only decides
            // which one is returned as the default.
            IXmlCapabilitiesPickOneFeatureOption on = feature.AddNewStringOption(Namespaces.PSNS.Ns0000.On, Namespaces.PSNS.Ns0000.On.LocalName);
            IXmlCapabilitiesPickOneFeatureOption off = feature.AddNewStringOption(Namespaces.PSNS.Ns0000.Off, Namespaces.PSNS.Ns0000.Off.LocalName);

            var jobStoragePersistence = _xmlPersistenceWrapper.CreateOrGetPersistenceNode(Namespaces.PSNS.Ns0000.JobStorage.LocalName);

            // The default is On unless the stored flag parses as false: 'False' gives Off, while a
            // missing, empty or unparsable value such as 'yes' gives On.
            if (!bool.TryParse(jobStoragePersistence.GetAttribute(Namespaces.PSNS.Ns0000.JobDeleteJobStorageDune.LocalName), out bool jobStorageDeleteValue) || jobStorageDeleteValue)
            {
                return on;
            }

            return off;
        }

        private void AddPinPrinting(IXmlCapabilitiesPickOnePrintFeature feature)
        {
            // The PIN length default is 10 when the feature has the IPP private-secure option and
            // 4 otherwise.
            int defaultPinLength = 10;

            if (!feature.Options.Any(o => o.Name.Equals(Namespaces.PSNS.Ns0000.JobStoragePrivateSecureIpp)))
            {
                defaultPinLength = 4;
            }

            _xmlPrintCapabilitiesWrapper.AddNewPasswordParamDef(Namespaces.PSNS.Ns0000.JobPin, "IDS_SECURE_PRINTING", defaultPinLength, 1); // Secure printing. Under Job Storage.
        }

        private void AddJobJobName()
        {
            IXmlCapabilitiesPickOnePrintFeature jobNameFeature = _xmlPrintCapabilitiesWrapper.AddNewPickOneFeature(Namespaces.PSNS.Ns0000.JobStorageJobName, "IDS_JR_JOB_NAME");
            // The job-name choice offers the default job name and a custom one; the JobName
            // parameter below is given the default option's local name.
            IXmlCapabilitiesPickOneFeatureOption jobName = jobNameFeature.AddNewStringOption(Namespaces.PSNS.Ns0000.JobName, Namespaces.PSNS.Ns0000.JobName.LocalName);
            jobNameFeature.AddNewStringOption(Namespaces.PSNS.Ns0000.JobNameCustom, Namespaces.PSNS.Ns0000.JobNameCustom.LocalName);

            _ = _xmlPrintCapabilitiesWrapper.AddNewStringParamDef(Namespaces.PSNS.Ns0000.JobName, "IDS_JR_JOB_NAME", 30, 0, jobName.Name.LocalName, null, null); // Job Name.

            // The ticket gets the default job name option only when it has no job-name feature
            // yet, so a selection already present in the ticket is kept.
            if (_xmlPrintTicketWrapper.GetFeatureNode(Namespaces.PSNS.Ns0000.JobStorageJobName) == null)
            {
                _ = _xmlPrintTicketWrapper.AddNewPickOneFeature(jobNameFeature.Name, jobName.Name);
            }
        }

        private void AddJobUserName()
        {
            IXmlCapabilitiesPickOnePrintFeature userNameFeature = _xmlPrintCapabilitiesWrapper.AddNewPickOneFeature(Namespaces.PSNS.Ns0000.JobStorageUserName, "IDS_JR_USER_NAME");
            // This mirrors the job-name setup: a default user name option, a custom one, and a
            // UserName parameter given the default option's local name.
            IXmlCapabilitiesPickOneFeatureOption userName = userNameFeature.AddNewStringOption(Namespaces.PSNS.Ns0000.UserName, Namespaces.PSNS.Ns0000.UserName.LocalName);
            userNameFeature.AddNewStringOption(Namespaces.PSNS.Ns0000.UserNameCustom, Namespaces.PSNS.Ns0000.UserNameCustom.LocalName);

            _ = _xmlPrintCapabilitiesWrapper.AddNewStringParamDef(Namespaces.PSNS.Ns0000.JobUserName, "IDS_JR_USER_NAME", 30, 0, userName.Name.LocalName, null, null); // User Name.

            // The default user name is written to the ticket only when it has no user-name feature
            // yet.
            if (_xmlPrintTicketWrapper.GetFeatureNode(Namespaces.PSNS.Ns0000.JobStorageUserName) == null)
            {
                _ = _xmlPrintTicketWrapper.AddNewPickOneFeature(userNameFeature.Name, userName.Name);
            }
        }

        private void AddJobStorageStore()
        {
            IXmlCapabilitiesPickOnePrintFeature storageFeature = _xmlPrintCapabilitiesWrapper.AddNewPickOneFeature(Namespaces.PSNS.Ns0000.JobStorageStore, Namespaces.PSNS.Ns0000.JobStorageStore.LocalName);
            IXmlCapabilitiesPickOneFeatureOption on = storageFeature.AddNewStringOption(Namespaces.PSNS.Ns0000.On, Namespaces.PSNS.Ns0000.On.LocalName);
            _ = storageFeature.AddNewStringOption(Namespaces.PSNS.Ns0000.Off, Namespaces.PSNS.Ns0000.Off.LocalName);
            // The store toggle is written to the ticket with On selected, without first checking
            // the ticket for an existing store feature.
            _ = _xmlPrintTicketWrapper.AddNewPickOneFeature(storageFeature.Name, on.Name);
        }
    }
}
