/*
 * Contract for a switch item that notifies property changes. It carries a feature part, its true
 * and false options, string input and default values, and an AfterChangedAction callback.
 */
using System;
using System.ComponentModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface ISwitchItem : INotifyPropertyChanged
    {
        Action AfterChangedAction { get; set; }

        string DefaultInputValue { get; set; }

        IOptionPartViewModel FalseItem { get; set; }
        string InputValue { get; set; }

        IFeaturePartViewModel Part { get; set; }
        IOptionPartViewModel TrueItem { get; set; }

    }
}
