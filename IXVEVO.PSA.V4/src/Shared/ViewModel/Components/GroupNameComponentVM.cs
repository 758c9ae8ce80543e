/*
 * Gathers component view models under a named, collapsible group. Items join through AddItem.
 * Expanding or collapsing sets or clears the hidden-by-group flag on every item that is a
 * ComponentViewModel. The group counts as visible when any item is visible on its own or apart
 * from the group. Reading IsVisible on a collapsed, visible group reapplies the hidden flag. The
 * group has no display text or summaries of its own.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    public class GroupNameComponentVM : ComponentViewModel, IGroupNameComponentVM
    {
        #region constructors
        public GroupNameComponentVM(string name,
            IGPDStringDictionary gpdStringDictionary,
            RalbeTia.IPSALogger logger,
            IStringWrapper stringWrapper,
            bool isGroupExpanded = true)
            : base(gpdStringDictionary, logger, stringWrapper)
        {
            _Name = name;
            _IsGroupExpanded = isGroupExpanded;
            // The group name is part of the automation ID, keeping IDs distinct across groups.
            _AutomationID = base.CreateAutomationID(ViewModelType.Component, "Group", name);
        }
        #endregion

        public override string DisplayName
        {
            get
            {
                return string.Empty;
            }
        }

        bool _IsGroupSelected = false;
        public bool IsGroupSelected
        {
            get
            {
                return _IsGroupSelected;
            }
            set
            {
                _IsGroupSelected = value;
                this.OnPropertyChanged(nameof(IsGroupSelected));
            }
        }

        public override bool IsVisible
        {
            get
            {
                bool isVisible = false;
                // An empty group is never visible.
                if (_Items.Count > 0)
                {
                    // IsVisibleWithoutGroup is checked first so items hidden only by a collapse
                    // still count; items that are not ComponentViewModel fall back to their own
                    // IsVisible. For example, three items with only the second visible give true.
                    _Items.ForEach(x => isVisible = (isVisible || ((x as ComponentViewModel)?.IsVisibleWithoutGroup ?? false) || x.IsVisible));
                }
                else
                {
                    isVisible = false;
                }
                //When the Expanded is False, then we need to forcibly validate the items within the group,
                //because if there are MinGroupSelection/MaxGroupSelection they have to be evaluated
                //even though the group is not set as Expanded
                if (isVisible && !_IsGroupExpanded)
                {
                    UpdateItemsVisibility();
                }
                return isVisible;
            }
            set
            {
                // The value is ignored; this only makes bindings re-read the computed getter.
                base.OnPropertyChanged(nameof(IsVisible));
            }
        }

        private readonly List<IComponentViewModel> _Items = new List<IComponentViewModel>();

        bool _IsGroupExpanded = true;
        public bool IsGroupExpanded
        {
            get
            {
                return _IsGroupExpanded;
            }
            set
            {
                // Notifies first, then pushes the new hidden flag down to the items.
                _IsGroupExpanded = value;
                this.OnPropertyChanged(nameof(IsGroupExpanded));
                UpdateItemsVisibility();
            }
        }

        readonly String _Name;
        public String Name
        {
            get
            {
                return _Name;
            }
        }
        /// <summary>
        /// A group contributes no summary lines.
        /// </summary>
        public override ISummaryItem ChangeSummary { get { return null; } }
        public override ISummaryItem SavePresetSummary { get { return null; } }

        public void AddItem(IComponentViewModel item)
        {
            _Items.Add(item);
        }

        /// <summary>
        /// Update the visibility of items within the group.
        /// </summary>
        private void UpdateItemsVisibility()
        {
            // Only items that are ComponentViewModel are affected; others keep their visibility.
            _Items.ForEach(x => (x as ComponentViewModel)?.SetHiddenByGroup(!_IsGroupExpanded));
        }

        public int ItemCount
        {
            get
            {
                return _Items.Count;
            }
        }

        public IComponentViewModel FirstItem
        {
            get
            {
                // Returns null for an empty group.
                if (_Items.Count > 0)
                {
                    return _Items[0];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns null for any preset.
        /// </summary>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param) { return null; }
    }
}
