/*
 * Base for wrappers that hold a Windows DOM XmlDocument, supplied through Initialize, and that can
 * be cloned.
 */
using System;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlDomWrapper : IXmlWrapper, ICloneable
    {
        XmlDocument Xml { get; }

        void Initialize(XmlDocument dpb);
    }
}
