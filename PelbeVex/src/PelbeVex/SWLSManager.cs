/*
 * Fetches a software listing index over HTTP for a fixed model and client, then filters it into a
 * map from version to download URL. GetSWLSIndexString returns the raw text, which callers pass to
 * GetTargetSoftwareVersions with the product identifier they want. JSON parsing is done by the
 * helper's regex matches, one match per product entry.
 */
using System;
using System.Collections.Generic;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex
{
    public class SWLSManager : ISWLSManager
    {
        private readonly IJsonHelper jsonHelper;
        private readonly IWebClientWrapper httpWrapper;

        private readonly string swlsBase = "https://swls.printvendor.example/ediags/solutions/software/v4";
        private readonly string model = "IXVEVO DesignJet T850";
        private readonly string client = "LFP-INST";

        public SWLSManager(IWebClientWrapper getWrapper, IJsonHelper jsonHelper)
        {
            this.httpWrapper = getWrapper;
            this.jsonHelper = jsonHelper;
        }

        public string GetSWLSIndexString()
        {
            string requestUrl = $"{swlsBase}?Client={client}&modelname={model}";
            // Trim removes leading and trailing whitespace from the body, so the index parses the
            // same with or without a trailing newline.
            return httpWrapper.DownloadString(requestUrl).Trim();
        }

        public Dictionary<Version, string> GetTargetSoftwareVersions(string index, string targetSoftware)
        {
            Dictionary<Version, string> targetSoftwareVersions = new Dictionary<Version, string>();
            var versionCollection = jsonHelper.GetJsonMatchCollection(index);
            foreach (System.Text.RegularExpressions.Match product in versionCollection)
            {
                var identifier = jsonHelper.GetValueFromMatch(product, "Identifier");
                if (identifier != targetSoftware)
                {
                    continue;
                }
                string versionString = jsonHelper.GetValueFromMatch(product, "Version");
                string url = jsonHelper.GetValueFromMatch(product, "HttpURL");
                // The indexer overwrites an existing key, so a repeated version keeps the URL of
                // its last match instead of throwing as Add would. Version.Parse accepts "1.2.3"
                // but throws on "1.2-beta", which ends the whole call.
                targetSoftwareVersions[Version.Parse(versionString)] = url;
            }

            return targetSoftwareVersions;
        }
    }
}
