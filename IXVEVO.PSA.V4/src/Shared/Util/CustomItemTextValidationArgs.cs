using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;

namespace IXVEVO.PSA.V4.Shared.Util
{
    public class CustomItemTextValidationArgs : EventArgs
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
        /// The trimmed name that user inputed.
        /// </summary>
        public string Text { get; }

        public IStringWrapper StringWrapper { get; }

        public IGPDStringDictionary GpdStringDictionary { get; }

        #endregion Public Properties

        #region Public Constructors

        public CustomItemTextValidationArgs(string text, int minLength, int maxLength,
            IStringWrapper stringWrapper, IGPDStringDictionary gpdStringDictionary)
        {
            StringWrapper = stringWrapper;
            GpdStringDictionary = gpdStringDictionary;
            // A null or empty text becomes an empty string. Otherwise it is trimmed, so MinLength
            // and MaxLength apply to the trimmed length.
            Text = stringWrapper.IsNullOrEmpty(text) ? string.Empty : stringWrapper.Trim(text);
            MinLength = minLength;
            MaxLength = maxLength;
        }

        #endregion Public Constructors
    }
}
