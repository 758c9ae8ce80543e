/*
 * Checks the value converters used for display, with the value forms the dialog passes and the odd
 * inputs they tolerate. The constructor fixes the invariant culture so number and date text is
 * stable. It also installs VAccessToMVMSingleton with a string dictionary whose lookups return the
 * key itself, which is why a localized result reads as its resource key.
 */
using System.Globalization;
using IXVEVO.PSA.Tests.Helpers;
using IXVEVO.PSA.V4.DCALib.View.Converters;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.Model;
using IXVEVO.PSA.V4.Shared.Util;
using Microsoft.UI.Xaml;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;

namespace IXVEVO.PSA.Tests.DCALib;

/// <summary>
/// Job 7's converters the dialog shows values through (those that create no WinUI object;
/// SizeToRangeString reads DependencyProperty.UnsetValue, a WinRT call),
/// reading their helpers from VAccessToMVMSingleton as the window sets it.
/// </summary>
public class ConverterTests
{
    /// <summary>
    /// Returns the key unchanged, so results like "IDS_ON" can be asserted directly.
    /// </summary>
    sealed class KeyStrings : ILocalizationService
    {
        public void Initialize() { }
        public string GetString(string key) => key;
    }

    public ConverterTests()
    {
        // Keeps "03/05/24" and "297.0" independent of the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var s = new StringWrapper();
        // Set again for each test, as each test runs on a new instance of this class.
        VAccessToMVMSingleton.Init(new VAccessToMVM(new GPDStringDictionary(new ListLogger(), s, new KeyStrings()), null, s, new DateTimeWrapper(),
            new CultureInfoWrapper(), new ConvertWrapper(), null, new MathWrapper(), new DoubleWrapper(), new EnumExtension(s), new Int32Wrapper()));
    }

    [Fact]
    public void Lengths_numbers_and_dates_are_shown_and_read_back()
    {
        var mm = new UnitValue2MM();
        // Values are divided by 1000: 210000 shows as "210", 297000 with the format parameter as
        // "297.0 mm", and "2.5" reads back as 2500.
        Assert.Equal("210", mm.Convert([210000], typeof(string), null, null));
        Assert.Equal("297.0 mm", mm.Convert([297000], typeof(string), "{0:0.0} mm", null));
        Assert.Equal(2500d, mm.ConvertBack("2.5", null, null, null)[0]);

        var number = new IntToString();
        Assert.Equal("7", number.Convert(7, typeof(string), null, null));
        Assert.Equal(42, number.ConvertBack("42", typeof(int), null, null));
        // Text that is not a number reads back as 0 instead of throwing.
        Assert.Equal(0, number.ConvertBack("x", typeof(int), null, null));

        var date = new DateTimeToString();
        Assert.Equal("03/05/24", date.Convert(new DateTime(2024, 3, 5), typeof(string), null, null));
        Assert.Equal("2024-03-05", date.Convert(new DateTime(2024, 3, 5), typeof(string), "yyyy-MM-dd", null));
        // A value that is not a DateTime gives null.
        Assert.Null(date.Convert("not a date", typeof(string), null, null));
        Assert.Equal(new DateTime(2024, 3, 5), date.ConvertBack("03/05/24", typeof(DateTime), null, null));
    }

    [Fact]
    public void Visibility_and_text_converters()
    {
        Assert.Equal(Visibility.Visible, new BooleanToVisibility().Convert(true, null, null, null));
        // Anything other than a true bool collapses.
        Assert.Equal(Visibility.Collapsed, new BooleanToVisibility().Convert("yes", null, null, null));
        Assert.Equal(Visibility.Collapsed, new ReversedBooleanToVisibility().Convert(true, null, null, null));
        // Null shows, so only true hides.
        Assert.Equal(Visibility.Visible, new ReversedBooleanToVisibility().Convert(null, null, null, null));
        Assert.Equal(true, new VisibilityToBoolean().Convert(Visibility.Visible, null, null, null));
        Assert.Equal(false, new VisibilityToBoolean().Convert(Visibility.Collapsed, null, null, null));

        var byText = new StringToVisibility();
        Assert.Equal(Visibility.Visible, byText.Convert("Roll", null, "Roll", null));
        Assert.Equal(Visibility.Collapsed, byText.Convert("Sheet", null, "Roll", null));
        // Visible when the value matches the parameter, and also when it is null.
        Assert.Equal(Visibility.Visible, byText.Convert(null, null, "Roll", null));
        Assert.Equal(Visibility.Collapsed, new TextToVisibility().Convert(" ", null, null, null));
        Assert.Equal(Visibility.Visible, new TextToVisibility().Convert("text", null, null, null));

        Assert.Equal("+ 5", new StringAddConverter().Convert(5, null, null, null));
        // An empty value becomes the on or off resource key chosen by the parameter; a non-empty
        // value is shown as it is.
        Assert.Equal("IDS_ON", new ToggleValueToString().Convert("", null, "true", null));
        Assert.Equal("IDS_OFF", new ToggleValueToString().Convert("", null, "false", null));
        Assert.Equal("Draft", new ToggleValueToString().Convert("Draft", null, "true", null));
    }
}
