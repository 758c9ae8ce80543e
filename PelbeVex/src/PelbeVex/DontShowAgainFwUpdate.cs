namespace PelbeVex
{
    using PelbeVex.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Windows.Data.Xml.Dom;
    using static System.Net.Mime.MediaTypeNames;

    /// <summary>
    /// FW Update wrapper as an interface
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules",
        "SA1401:FieldsMustBePrivate",
        Justification = "For testing purpose and can be move to get/set wrapper methods.")]
    public class DontShowAgainFwUpdate : IDontShowAgain
    {
        /// <summary>
        /// Persistence manager holding the per-queue settings.
        /// </summary>
        private readonly IPersistenceManager _persistenceManager;

        /// <summary>
        /// Dictionary key
        /// </summary>
        private string _queueName;

        /// <summary>
        /// Wrapper for all string operation for std string methods in .NET is not unit testable
        /// </summary>
        private readonly Wrappers.Interfaces.IStringWrapper _string;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="persistenceManager"></param>
        /// <param name="s"></param>
        public DontShowAgainFwUpdate(IPersistenceManager persistenceManager, Wrappers.Interfaces.IStringWrapper s)
        {
            _persistenceManager = persistenceManager;
            _string = s;
        }

        /// <summary>
        /// Gets the value of the FW Update of "Don't Show Again" checkbox.
        /// </summary>
        /// <returns>The value of the checkbox. The default value is "false"</returns>
        public bool GetDontShowAgain()
        {
            // Init must be called first, or the lookup runs with a null queue name.
            IXmlNode dsaElement = _persistenceManager.GetFeaturePersistenceNode(_queueName, "FWUpdateDontShowAgain");
            // Only a lowercase "true" counts; any other text, including "True", reads as false.
            return _string.Equals(dsaElement.InnerText, "true", StringComparison.CurrentCulture);
        }

        /// <summary>
        /// Restrains the App from asking for FW Updates if the checkbox "Do not show this message again"
        /// has been checked.
        /// </summary>
        /// <param name="dontShowAgain">Is a boolean state representing if the user does not want to see
        /// this message again.</param>
        public void SetDontShowAgain(bool dontShowAgain)
        {
            IXmlNode dsaElement = _persistenceManager.GetFeaturePersistenceNode(_queueName, "FWUpdateDontShowAgain");
            dsaElement.InnerText = dontShowAgain ? "true" : "false";
            XmlDocument doc = _persistenceManager[_queueName];
            _persistenceManager.Save(_queueName, doc);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="queueName"></param>
        public void Init(string queueName)
        {
            _queueName = queueName;
        }
    }
}
