/*
 * Displays a MultiTypeWrapper through its AsString text, and wraps edited values back into a
 * MultiTypeWrapper for two-way binding.
 */
#pragma warning disable IDE0060
#pragma warning disable CS8604 // Possible null reference argument.
#pragma warning disable CA1822 // 將成員標記為靜態
#pragma warning disable IDE0301 // 簡化集合初始值設定
#pragma warning disable IDE0305 // 簡化收集運算式

using IXVEVO.PSA.PrintSchema.Utils;
using Microsoft.UI.Xaml.Data;
using System;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class StringToMultiTypeWrapper : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is MultiTypeWrapper multiTypeWrapper)
            {
                return multiTypeWrapper.AsString;
            }

            // Any other value shows as its own text, and null stays null.
            return value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // An existing wrapper is returned as it is, and anything else, including text from the
            // editor, gets a new wrapper.
            if (value is MultiTypeWrapper multiTypeWrapper)
            {
                return multiTypeWrapper;
            }
            return new MultiTypeWrapper(value);
        }
    }
}
