/*
 * Creates XML DOM wrapper instances by type; Initialize takes the XML utility, common utility,
 * logger and string wrapper as the factory's dependencies.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace PelbeVex.Interfaces;

public interface IXmlWrapperFactory
{
    T Create<T>() where T : IXmlDomWrapper;
    void Initialize(
        IXmlUtility xmlUtility,
        ICommonUtil commonUtil,
        IPSALogger log,
        IStringWrapper stringWrapper
    );
}
