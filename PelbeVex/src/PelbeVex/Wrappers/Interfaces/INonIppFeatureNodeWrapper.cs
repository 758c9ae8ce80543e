/*
 * Wraps a feature XML node and exposes the node, its default option, its available option names,
 * and a validity check.
 */
using System.Collections.Generic;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Wrappers.Interfaces;

public interface INonIppFeatureNodeWrapper
{
    IXmlNode Node { get; }
    string FetchDefaultOption();
    List<string> GetAvailableOptions();
    bool IsValidFeature();
}
