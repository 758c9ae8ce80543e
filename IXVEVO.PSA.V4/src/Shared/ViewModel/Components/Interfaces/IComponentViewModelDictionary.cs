/*
 * Holds component view models keyed by string. Initialize takes the printer event args and the
 * preset view model, CreateComponents builds the components, and UnInitialize is the matching
 * counterpart.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IComponentViewModelDictionary
    {
        Dictionary<string, IComponentViewModel> Dictionary { get; }
        void Initialize(IPrinterExtensionEventArgsBase args, IPresetViewModel presetViewModel);
        void UnInitialize();
        void CreateComponents();
    }
}
