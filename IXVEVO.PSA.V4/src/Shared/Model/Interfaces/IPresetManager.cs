/*
 * Defines the preset kinds and the contract for managing presets. After Initialize with the
 * printer event args, Presets holds an observable list, and DefaultPreset and DefaultPresetCopy
 * expose the default. Presets can be created or saved in the queue property bag (QPB) and deleted,
 * and the manager can check for a clashing custom name or a full custom list.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    public enum PresetType
    {
        Default = 0,
        Brochure = 1,
        Text = 2,
        Image = 3,
        custom = 4,
    }

    public interface IPresetManager
    {
        IPresetModel DefaultPreset { get; }
        IPresetModel DefaultPresetCopy { get; }
        ObservableCollection<IPresetModel> Presets { get; }

        void Initialize(IPrinterExtensionEventArgsBase args);
        void UnInitialize();

        IPresetModel CreatePreset(string displayName, XElement presetXML);
        IPresetModel SavePresetInQPB(string displayName, XElement presetXML);
        bool DeletePreset(IPresetModel preset);
        bool IsCustomPresetExisting(string displayName);
        bool CustomPresetListIsFull();
        List<int> GetSortedCustomPresetListKeys();
        bool IsLocaleForLetter();
    }
}
