using PelbeVex.Helpers.Xml;
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using RalbeTia;
using System.Collections.Generic;
using System.Linq;

namespace PelbeVex
{
    /// <summary>
    /// Factory for xml related wrappers.
    /// </summary>
    public class XmlWrapperFactory : IXmlWrapperFactory
    {
        /// <summary>
        /// Prototypes only; Create hands out clones, so callers never share or mutate these
        /// instances.
        /// </summary>
        private readonly List<IXmlDomWrapper> _wrappers;
        private bool _initialized;

        /// <summary>
        /// Initializes a new instance of the XmlWrapperFactory class.
        /// </summary>
        /// <param name="printXmlHelper"></param>
        /// <param name="wrappers"></param>
        public XmlWrapperFactory(IPrintXmlHelper printXmlHelper, List<IXmlDomWrapper> wrappers = null)
        {
            // A caller-supplied list is used as is, not copied, so Initialize later adds to the
            // caller's own list.
            if (wrappers != null)
            {
                _wrappers = wrappers;
                return;
            }

            _wrappers = new List<IXmlDomWrapper>
            {
                new XmlDevicePropertyBagWrapper(),
                new XmlPersistenceCacheWrapper(),
                new XmlPrintCapabilitiesWrapper(printXmlHelper),
                new XmlPrintTicketWrapper()
            };
        }

        /// <summary>
        /// Returns a new wrapper of type, T.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Create<T>() where T : IXmlDomWrapper
        {
            // The first wrapper assignable to T wins, so list order decides which one a base or
            // interface type gets.
            var wrapper = _wrappers.FirstOrDefault(w => w is T);

            if (wrapper == null)
            {
                // Returns null for reference types when no prototype matches; callers must check
                // before use.
                return default;
            }

            // Clone keeps each caller's DOM state apart from the shared prototype.
            return (T)wrapper.Clone();
        }

        /// <summary>
        /// Call initialize to add XmlPrintDeviceCapabilitiesWrapper to the list of wrappers.
        /// </summary>
        /// <param name="xmlUtility"></param>
        /// <param name="commonUtil"></param>
        /// <param name="log"></param>
        /// <param name="stringWrapper"></param>
        public void Initialize(IXmlUtility xmlUtility, ICommonUtil commonUtil, IPSALogger log, IStringWrapper stringWrapper)
        {
            // Guard keeps repeated calls from adding a second device capabilities prototype.
            if (_initialized)
            {
                return;
            }

            // This wrapper needs logging and utility services that the constructor does not have,
            // so it joins the list only here.
            _wrappers.Add(new XmlPrintDeviceCapabilitiesWrapper(xmlUtility, commonUtil, log, stringWrapper));

            _initialized = true;
        }
    }
}
