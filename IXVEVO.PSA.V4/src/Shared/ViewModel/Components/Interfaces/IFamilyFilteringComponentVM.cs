/*
 * Component listing paper families as selectable items. These are the same part type that
 * ISettingsPopupModel.SetPaperFamilyPersistency accepts.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IFamilyFilteringComponentVM : IComponentViewModel
    {
        IList<IOptionSelectedPartViewModel> FamiliesItems { get; }
        void ApplyChanges();
    }
}
