/*
 * Carries the inclusive length bounds, message setting and string helpers that ValidationHelper's
 * password overload reads to check a password and its repeat.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;

namespace IXVEVO.PSA.V4.Shared.Util {
    public class PasswordValidationArgs : EventArgs {
        public PasswordValidationArgs(int minLength, int maxLength, string msgformat, IGPDStringDictionary gpdStringDictionary, IStringWrapper stringWrapper) {
            MinLength = minLength;
            MaxLength = maxLength;
            Format = msgformat;
            GpdStringDictionary = gpdStringDictionary;
            StringWrapper = stringWrapper;
        }
        public int MaxLength { get; }
        public int MinLength { get; }
        /// <summary>
        /// When not empty, used as the string id for the length error in place of the default
        /// password-length id.
        /// </summary>
        public string Format { get; }
        public IGPDStringDictionary GpdStringDictionary { get; }
        public IStringWrapper StringWrapper { get; }
    }
}
