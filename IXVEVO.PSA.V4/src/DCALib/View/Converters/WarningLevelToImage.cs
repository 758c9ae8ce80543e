/*
 * Shows an element when the bound warning level matches the level named by the converter
 * parameter, "Warn" or "Disable" in any letter case, and collapses it otherwise. Convert swallows
 * any exception from parsing the level, so unknown level text also gives Collapsed. ConvertBack
 * maps Visible back to the level named by the parameter and maps everything else to Normal.
 */
#pragma warning disable CA1062
#pragma warning disable CS8604 // Possible null reference argument.

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using static IXVEVO.PSA.V4.Shared.Model.Constraints.ConstraintSet;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class WarningLevelToImage : IValueConverter
    {
        const string WarnString = "Warn";
        const string DisableString = "Disable";

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            try
            {
                if (value != null && parameter != null)
                {
                    WarningLevelType warning = VAccessToMVM.EnumExtension.ParseEnum<WarningLevelType>(value.ToString(), false);
                    // The parsed level and the parameter must both agree, so a Warn value with a
                    // "Disable" parameter stays collapsed.
                    if (warning == WarningLevelType.Warn && VAccessToMVM.StringWrapper.Equals(parameter.ToString(), WarnString, StringComparison.OrdinalIgnoreCase))
                    {
                        return Visibility.Visible;
                    }
                    else if (warning == WarningLevelType.Disable && VAccessToMVM.StringWrapper.Equals(parameter.ToString(), DisableString, StringComparison.OrdinalIgnoreCase))
                    {
                        return Visibility.Visible;
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            if (value is Visibility result)
            {
                if (result == Visibility.Visible)
                {
                    // Any parameter other than "Warn" counts as Disable here, and the parameter
                    // must be non-null because this path has no exception handling.
                    return VAccessToMVM.StringWrapper.Equals(parameter.ToString(), WarnString, StringComparison.OrdinalIgnoreCase) ? WarningLevelType.Warn : WarningLevelType.Disable;
                }
            }

            return WarningLevelType.Normal;
        }
    }
}
