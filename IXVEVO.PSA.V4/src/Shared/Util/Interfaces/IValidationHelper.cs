using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;

namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    /// <summary>
    /// Input validators; each returns whether the input passed and, as the string, a message.
    /// </summary>
    public interface IValidationHelper
    {
        Tuple<bool, string> Validate(string password, string passwordRepeat, PasswordValidationArgs args);
        Tuple<bool, string> Validate(string input1, string input2, IGPDStringDictionary gpdStringDictionary, IStringWrapper stringWrapper);
        Tuple<bool, string> Validate(CustomItemTextValidationArgs args);
        Tuple<bool, string> Validate<T>(CustomItemNameValidationArgs<T> args);

        /// <summary>
        /// Checks if it is a local custom paper size id.
        /// </summary>
        /// <param name="customId">The custom adding flag.</param>
        /// <returns>The result, if true then it is the local custom paper size, if false then it may be Server custom paper sizes.</returns>
        bool CheckIsCustomForm(string customId, IStringWrapper stringWrapper);
    }
}
