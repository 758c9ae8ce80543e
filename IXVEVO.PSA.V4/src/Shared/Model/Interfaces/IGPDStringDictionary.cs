using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    public interface IGPDStringDictionary
    {
        /// <summary>
        /// Gets a value indicating whether [GPD loaded].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [GPD loaded]; otherwise, <c>false</c>.
        /// </value>
        bool GpdLoaded { get; }

        /// <summary>
        /// Initialization
        /// </summary>
        void Initialize();

        /// <summary>
        /// Un Initialization
        /// </summary>
        void UnInitialize();

        /// <summary>
        /// Fills the dictionary from part view models; each overload takes a different source of
        /// string clusters.
        /// </summary>
        void LoadFrom(IPartViewModelDictionary partViewModelDictionary);
        void LoadFrom(IEnumerable<KeyValuePair<string, IFeaturePartViewModel>> jobStringsClusterVMs);

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        string GetString(string key);


        /// <summary>
        /// Gets the string from option name.
        /// </summary>
        /// <param name="optionName">Name of the option.</param>
        /// <returns></returns>
        string GetStringFromOptionName(string optionName);

        #region for Settings Feature Page

        /// <summary>
        /// Determines whether a string is available for the option name.
        /// </summary>
        /// <param name="optionName">Name of the option.</param>
        /// <returns></returns>
        bool IsStringAvailableFromOptionName(string optionName);

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        IOptionModel GetModel(string key);

        /// <summary>
        /// Add strings
        /// </summary>
        /// <param name="localizedStrings">Cover the key/value pair of original string and the translated ones. </param>
        void AddStrings(Dictionary<string, string> localizedStrings);

        #endregion for Settings Feature Page

    }
}
