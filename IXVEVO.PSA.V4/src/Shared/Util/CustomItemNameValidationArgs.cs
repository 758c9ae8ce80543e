using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Util
{
    /// <summary>
    /// Carries everything a name validator needs: the trimmed candidate name, length limits,
    /// existing items to check for duplicates, and services for persistence and localized strings.
    /// </summary>
    public class CustomItemNameValidationArgs<T> : EventArgs
    {
        #region Public Properties

        /// <summary>
        /// The Maximum length of the custom feature/component name
        /// </summary>
        public int MaxLength { get; }

        /// <summary>
        /// The Minimum length of the custom feature/component name
        /// </summary>
        public int MinLength { get; }

        /// <summary>
        /// The Name before user modified it.
        /// </summary>
        public string OriginalName { get; }

        /// <summary>
        /// The trimmed name that user inputed.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The custom feature/component list
        /// </summary>
        public List<T> ItemList { get; set; }

        /// <summary>
        /// True if the item associate with a default custom name
        /// </summary>
        /// <example>
        /// An example of default custom feature/component names is CustomFolder1. User may use an additional custom folder
        /// instead of the default one created.
        /// </example>
        public bool DefaultName { get; }

        /// <summary>
        /// True if this is used for shared preference model.
        /// </summary>
        public bool IsShared { get; }

        /// <summary>
        /// PersistenceManager for the current queue's custom feature/component
        /// </summary>
        public IPersistenceManager PersistenceManager { get; }

        /// <summary>
        /// Selected Queue
        /// </summary>
        public string QueueName { get; }

        /// <summary>
        /// StringWrapper
        /// </summary>
        public IStringWrapper StringWrapper { get; }

        /// <summary>
        /// Composition Model
        /// </summary>
        public ICompositionModel CompositionModel { get; }

        /// <summary>
        /// GpdStringDictionary
        /// </summary>
        public IGPDStringDictionary GpdStringDictionary { get; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// For Shared
        /// </summary>
        /// <param name="name"></param>
        /// <param name="originalName"></param>
        /// <param name="itemList"></param>
        /// <param name="minLength"></param>
        /// <param name="maxLength"></param>
        /// <param name="defaultName"></param>
        /// <param name="isShared"></param>
        /// <param name="persistenceManager"></param>
        /// <param name="queueName"></param>
        public CustomItemNameValidationArgs(string name, string originalName, List<T> itemList, int minLength, int maxLength,
            bool defaultName, bool isShared, IPersistenceManager persistenceManager, string queueName, ICompositionModel compositionModel, IStringWrapper stringWrapper, IGPDStringDictionary gpdStringDictionary)
            : this(name, originalName, itemList, minLength, maxLength, defaultName, persistenceManager, queueName, compositionModel, stringWrapper, gpdStringDictionary)
        {
            // The chained constructor has already set every other property. Only IsShared is added
            // here; the other constructors leave it false.
            IsShared = isShared;
        }

        /// <summary>
        /// For Custom
        /// </summary>
        /// <param name="name"></param>
        /// <param name="originalName"></param>
        /// <param name="itemList"></param>
        /// <param name="minLength"></param>
        /// <param name="maxLength"></param>
        /// <param name="persistenceManager"></param>
        /// <param name="queueName"></param>
        public CustomItemNameValidationArgs(string name, string originalName, List<T> itemList, int minLength, int maxLength,
            IPersistenceManager persistenceManager, string queueName, ICompositionModel compositionModel, IStringWrapper stringWrapper, IGPDStringDictionary gpdStringDictionary)
            : this(name, originalName, itemList, minLength, maxLength, false, persistenceManager, queueName, compositionModel, stringWrapper, gpdStringDictionary)
        {
        }

        public CustomItemNameValidationArgs(string name, string originalName, List<T> itemList, int minLength, int maxLength,
    bool defaultName, IPersistenceManager persistenceManager, string queueName, ICompositionModel compositionModel, IStringWrapper stringWrapper, IGPDStringDictionary gpdStringDictionary)
        {
            // A null or empty name becomes an empty string. Anything else is trimmed, so "  Box "
            // becomes "Box" before length checks.
            Name = stringWrapper.IsNullOrEmpty(name) ? string.Empty : stringWrapper.Trim(name);
            OriginalName = originalName;
            MinLength = minLength;
            MaxLength = maxLength;
            ItemList = itemList;
            DefaultName = defaultName;
            PersistenceManager = persistenceManager;
            CompositionModel = compositionModel;
            QueueName = queueName;
            StringWrapper = stringWrapper;
            GpdStringDictionary = gpdStringDictionary;
        }

        #endregion Public Constructors
    }
}
