/*
 * Wraps the WinRT print ticket types (features, options, scored values, parameter definitions and
 * initializers, and validation results) in small classes that expose them through the PelbeVex
 * wrapper interfaces. Each wrapper holds one WinRT object and forwards calls to it. A call that
 * returns another WinRT print ticket object returns it already wrapped, so a caller can go from
 * feature to option to value without touching the WinRT types. The one path back is
 * SetSelectedOption, which unwraps an option through its Option property.
 */
using System;
using System.Collections.Generic;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;
using Windows.Graphics.Printing.PrintTicket;
using Windows.Graphics.Printing.Workflow;
using Windows.Storage.Streams;

namespace PelbeVex.Wrappers
{
    public class PTFeatureWrapper : IPTFeatureWrapper
    {
        /// <summary>
        /// The wrapped feature, which every member reads or writes through. A new wrapper is made
        /// for each option it returns, so two calls give two distinct wrapper objects over the same
        /// option.
        /// </summary>
        private readonly PrintTicketFeature _feature;

        public PTFeatureWrapper(PrintTicketFeature feature)
        {
            _feature = feature;
        }

        public IPTOptionWrapper GetOption(string name, string xmlNamespace)
        {
            return new PTOptionWrapper(_feature.GetOption(name, xmlNamespace));
        }

        public IPTOptionWrapper GetSelectedOption()
        {
            return new PTOptionWrapper(_feature.GetSelectedOption());
        }

        public void SetSelectedOption(IPTOptionWrapper value)
        {
            // Only the raw PrintTicketOption behind the interface reaches the feature, so any
            // IPTOptionWrapper passed here must supply a usable Option.
            _feature.SetSelectedOption(value.Option);
        }

        public IReadOnlyList<IPTOptionWrapper> Options
        {
            get
            {
                // A new list is built on each read, so the result is a snapshot. Adding or
                // removing entries changes nothing on the feature, and every read allocates again.
                var result = new List<IPTOptionWrapper>();
                foreach (var option in _feature.Options)
                {
                    result.Add(new PTOptionWrapper(option));
                }
                return result;
            }
        }
    }

    public class PTOptionWrapper : IPTOptionWrapper
    {
        private readonly PrintTicketOption _option;

        public PTOptionWrapper(PrintTicketOption option)
        {
            _option = option;
        }

        public string Name => _option.Name;

        public IPTValueWrapper GetScoredPropertyValue(string name, string xmlNamespace)
        {
            return new PTValueWrapper(_option.GetScoredPropertyValue(name, xmlNamespace));
        }

        /// <summary>
        /// Exposes the wrapped option so PTFeatureWrapper.SetSelectedOption can hand it back to
        /// WinRT.
        /// </summary>
        public PrintTicketOption Option => _option;
    }

    public class PTParameterDefinitionWrapper : IPTParameterDefinitionWrapper
    {
        private readonly PrintTicketParameterDefinition _parameterDefinition;

        public PTParameterDefinitionWrapper(PrintTicketParameterDefinition parameterDefinition)
        {
            _parameterDefinition = parameterDefinition;
        }

        public PrintTicketParameterDataType DataType => _parameterDefinition.DataType;

        public string Name => _parameterDefinition.Name;

        public int RangeMax => _parameterDefinition.RangeMax;

        public int RangeMin => _parameterDefinition.RangeMin;

        public string UnitType => _parameterDefinition.UnitType;

        public string XmlNamespace => _parameterDefinition.XmlNamespace;

        public IXmlNode XmlNode => _parameterDefinition.XmlNode;
    }

    public class PTParamInitWrapper : IPTParamInitWrapper
    {
        private readonly PrintTicketParameterInitializer _paramInit;

        public PTParamInitWrapper(PrintTicketParameterInitializer paramInit)
        {
            _paramInit = paramInit;
        }

        public string GetXml()
        {
            // Returns the initializer's XML node as markup text.
            return _paramInit.XmlNode.GetXml();
        }
    }

    public class PTValidationResultWrapper : IPTValidationResultWrapper
    {
        private readonly WorkflowPrintTicketValidationResult _result;

        public PTValidationResultWrapper(WorkflowPrintTicketValidationResult result)
        {
            _result = result;
        }

        public bool Validated => _result.Validated;
    }

    public class PTValueWrapper : IPTValueWrapper
    {
        private readonly PrintTicketValue _value;

        public PTValueWrapper(PrintTicketValue value)
        {
            _value = value;
        }

        public PrintTicketValueType Type => _value.Type;

        public int GetValueAsInteger()
        {
            return _value.GetValueAsInteger();
        }

        public string GetValueAsString()
        {
            return _value.GetValueAsString();
        }
    }

}
