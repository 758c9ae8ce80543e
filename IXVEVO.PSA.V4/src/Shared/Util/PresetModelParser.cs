/*
 * Turns a preset's XML element into a PresetModel. Each child element is mapped, by local name, to
 * a Print Schema element type, and features, parameter inits and properties are added to the
 * model's dictionaries keyed by name. Other element types are ignored, and errors are logged
 * instead of thrown.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.Model;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex;
using RalbeTia;
using System;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Util {
    public class PresetModelParser : Interfaces.IPresetModelParser {
        private readonly IPSALogger _logger;
        private readonly IGPDStringDictionary _gdpStringDictionary;
        private readonly IEnumExtension _enumExtension;

        public PresetModelParser(IPSALogger logger, IGPDStringDictionary gpdStringDictionary, IEnumExtension enumExtension) {
            _logger = logger;
            _gdpStringDictionary = gpdStringDictionary;
            _enumExtension = enumExtension;
        }

        public IPresetModel Parse(string name, string displayName, string key, bool isdefault, bool isInQPB, XElement presetXml) {
            // Created before the try block, so an exception while reading children still returns
            // the preset with whatever was added before the failure.
            var presetModel = new PresetModel(name, displayName, key, isdefault, isInQPB, _gdpStringDictionary);

            try {
                // Only direct children are read; an exception on one child ends the loop, so later
                // siblings are skipped.
                foreach (var item in presetXml.Elements()) {
                    PrintSchemaElementType elementType = _enumExtension.ParseEnum<PrintSchemaElementType>(item.Name.LocalName, true);

                    switch (elementType) {
                        case PrintSchemaElementType.Feature:
                            FeatureModel featureModel = new FeatureModel(_logger, item);

                            // The first feature with a given name wins and later duplicates are
                            // dropped; features whose local name is in the discarded list never
                            // enter the preset.
                            if (featureModel.Name != null && !presetModel.FeatureModels.ContainsKey(featureModel.Name) && !StringConstant.PresetDiscardedFeaturesParams.Contains(featureModel.Name.LocalName)) {
                                presetModel.FeatureModels.Add(featureModel.Name, featureModel);
                            }

                            break;

                        case PrintSchemaElementType.ParameterInit:
                            ParameterInitModel parameterInitModel = new ParameterInitModel(_logger, item);

                            // Parameter inits follow the same first-one-wins rule, with no discard
                            // list.
                            if (parameterInitModel.Name != null && !presetModel.ParameterInitModel.ContainsKey(parameterInitModel.Name)) {
                                presetModel.ParameterInitModel.Add(parameterInitModel.Name, parameterInitModel);
                            }
                            break;

                        case PrintSchemaElementType.Property:
                            PropertyModel propertyModel = new PropertyModel(item);

                            // Properties likewise keep only the first of each name; an element
                            // whose model has a null name is skipped.
                            if (propertyModel.Name != null && !presetModel.PropertyModels.ContainsKey(propertyModel.Name)) {
                                presetModel.PropertyModels.Add(propertyModel.Name, propertyModel);
                            }
                            break;

                        default:
                            // do nothing
                            break;
                    }
                }
            } catch (Exception ex) {
                _logger.E(ex);
            }

            return presetModel;
        }
    }
}
