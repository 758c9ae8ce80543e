/*
 * Chooses a chevron glyph string from a flag: true picks the up glyph and anything else the down
 * glyph. Converting back yields true only for the exact up-glyph string.
 */
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters;

public class BooleanToChevronGlyphConverter : IValueConverter
{
    private const string ChevronUpGlyph = "\uE70E";
    private const string ChevronDownGlyph = "\uE70D";

    public object Convert(object value, Type targetType, object? parameter, string? language)
    {
        if (value is bool showErrors && showErrors)
        {
            return ChevronUpGlyph;
        }
        return ChevronDownGlyph;
    }

    public object ConvertBack(object value, Type targetType, object? parameter, string? language)
    {
        return value is string s && s == ChevronUpGlyph;
    }
}
