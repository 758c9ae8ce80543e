using Microsoft.UI.Xaml.Markup;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;

namespace IXVEVO.PSA.V4.DCALib.MarkupExtensions
{
    /// <summary>
    /// {markupExt:MultiLangBinding Key=...}: the localized text for Key, looked up through the GPD
    /// string dictionary (the localized resources first, then the GPD strings). Until the dictionary
    /// is set, and for an unknown key, the key itself is shown.
    /// </summary>
    [MarkupExtensionReturnType(ReturnType = typeof(string))]
    public class MultiLangBinding : MarkupExtension
    {
        public string Key { get; set; }

        protected override object ProvideValue()
        {
            return VAccessToMVM?.GpdStringDictionary?.GetString(Key) ?? Key;
        }
    }
}
