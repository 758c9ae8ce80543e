/*
 * Converts print-mode selector values as text. Four Convert methods and four Get methods cover
 * color space, extra passes, gloss enhancer and print quality, and each one takes and returns a
 * string.
 */
namespace IccSyncCommon.Contracts
{
    public interface ISelectorsConverter
    {
        string ConvertPrintColSpace(string value);
        string ConvertPrintExtraPass(string value);
        string ConvertPrintGlossEnh(string value);
        string ConvertPrintQuality(string value);

        string GetQuality(string value);
        string GetExtraPasses(string value);
        string GetGEnhacer(string value);
        string GetCSpace(string value);
    }
}
