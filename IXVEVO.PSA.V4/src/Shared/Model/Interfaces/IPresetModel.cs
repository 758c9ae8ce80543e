/*
 * A preset is a named bundle of feature, parameter-init and property models, each keyed by XName,
 * with flags for default status and for storage in the queue property bag. Deletion is exposed
 * through DeleteCommand, and the DeletePresetModelEvent delegate hands the affected preset to
 * subscribers of DeletePresetEvent.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    public delegate void DeletePresetModelEvent(IPresetModel preset);
    public interface IPresetModel
    {
        string DisplayName { get; }
        XNameDictionary<IFeatureModel> FeatureModels { get; }
        bool IsDefault { get; }
        string Key { get; }
        string Name { get; }
        XNameDictionary<IParameterInitModel> ParameterInitModel { get; }
        XNameDictionary<IPrintPropertiesModel> PropertyModels { get; }
        bool IsInQPB { get; }
        string AutomationID { get; }

        // For Delete Preset similar as Feature Visibility Independent module
        bool CanDelete { get; set; }
        ICommand DeleteCommand { get; }
        string DeleteAutomationID { get; }

        event DeletePresetModelEvent DeletePresetEvent;
    }
}
