/*
 * Contract mapping a feature's XName to the XName of its true value.
 */
using System.Xml.Linq;

namespace IXVEVO.PSA.PrintSchema
{
    public interface IPrintSchemaBooleanTrueValueDictionary
    {
        XName GetTrueValueName(XName featurename);
    }
}
