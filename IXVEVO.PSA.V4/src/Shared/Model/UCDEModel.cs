/*
 * Flattens the UCDE properties of a print ticket into a name-to-value dictionary and pulls the
 * destination name, CID and printer UUID out of it. Initialize clears the dictionary, then reads
 * only the first top-level ticket property whose name contains "UCDEProperties". Nested properties
 * are added under their full name attribute text. Lookup keys are built from the namespace prefix
 * of the capabilities document, so a value is found only when the ticket uses that same prefix.
 * UnInitialize empties the dictionary again.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class UCDEModel : ModelBase, IUCDEModel
    {
        private static readonly string RootElementName = "UCDEProperties";
        private static readonly string DestinationNamePropertyName = "DestName";
        private static readonly string PrinterDisplayNamePropertyName = "PrinterDisplayName";
        private static readonly string DestinationCIDPropertyName = "CID";
        private static readonly string JobPrinterUUID = "JobPrinterUUID";
        private string HpPrefix;
        private readonly IStringWrapper _string;

        public string PortName { get; private set; }
        public string PrinterDestinationName { get; private set; }
        public string PrinterDestinationCID { get; private set; }
        public string PrinterUUID { get; private set; }
        public Dictionary<string, string> UCDEProperties { get; } = new Dictionary<string, string>();

        public UCDEModel(IStringWrapper s)
        {
            _string = s;
        }

        private void InitializeNameSpace(XElement pt)
        {
            // GetPrefixOfNamespace searches the element and its ancestors. When no prefix is
            // declared, "hp" is used.
            HpPrefix = pt.GetPrefixOfNamespace("http://schemas.hp.com/ptpc/2006/1") ?? "hp";            
        }

        public void Initialize(IPrinterExtensionEventArgsBase args)
        {
            this.UCDEProperties.Clear();
            InitializeNameSpace(args.PrinterCapabilityXml);
            var ucdeProperties = args.PrinterTicketXml.Elements(PSNS.Psf.Property).Where(x => _string.Contains(x.Attribute("name")?.Value, RootElementName, StringComparison.CurrentCulture));
            if (ucdeProperties.Any())
            {
                this.AddProperties(ucdeProperties.First());
            }

            // PrinterDisplayName is preferred. DestName is used only when the display name is
            // missing or empty.
            this.PrinterDestinationName = GetPropertyValue(HpPrefix + ":" + PrinterDisplayNamePropertyName);
            if (_string.IsNullOrEmpty(this.PrinterDestinationName))
            {
                this.PrinterDestinationName = GetPropertyValue(HpPrefix + ":" + DestinationNamePropertyName);
            }
            this.PrinterDestinationCID = GetPropertyValue(HpPrefix + ":" + DestinationCIDPropertyName);
            this.PrinterUUID = GetPropertyValue(HpPrefix + ":" + JobPrinterUUID);
        }

        public void UnInitialize()
        {
            this.UCDEProperties.Clear();
        }

        /// <summary>
        /// Returns an empty string, not null, for a name that is not in the dictionary.
        /// </summary>
        public string GetPropertyValue(string name)
        {
            if (this.UCDEProperties.ContainsKey(name))
            {
                return this.UCDEProperties[name];
            }

            return String.Empty;
        }

        /// <summary>
        /// Recurses depth-first, so nested properties are added before their parent. Only a
        /// property with a direct Value child gets an entry, and it takes the first Value's text.
        /// For example, with prefix p, a property named "p:DestName" whose value is "Office" is
        /// stored under the key "p:DestName". A repeated name makes Dictionary.Add throw.
        /// </summary>
        private void AddProperties(XElement parent)
        {
            var properies = parent.Elements(PSNS.Psf.Property).Select(x => x);
            foreach (var property in properies)
            {
                this.AddProperties(property);
                var name = property.Attribute("name");
                var values = property.Elements(PSNS.Psf.Value).Select(x => x);
                if (values.Any())
                {
                    this.UCDEProperties.Add(name.Value, values.First().Value);
                }
            }
        }
    }
}
