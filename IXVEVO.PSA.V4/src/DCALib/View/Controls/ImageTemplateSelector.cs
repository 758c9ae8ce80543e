/*
 * Picks which of six page-image data templates displays a PreviewImageVM, keyed by the view
 * model's PathType string. The six templates are supplied through settable properties before the
 * selector is used, and both SelectTemplateCore overloads end in the same switch, so the choice
 * depends only on the item and never on the container.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.Controls;

public class ImageTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Each template property only stores what it is given, with no null check, so a template left
    /// unset makes the selector return null for the PathType values that map to it.
    /// </summary>
    private DataTemplate _PortraitColorPageImagesContentPresenterDataTemplate;

    public DataTemplate PortraitColorPageImagesContentPresenterDataTemplate
    {
        get
        {
            return _PortraitColorPageImagesContentPresenterDataTemplate;
        }
        set
        {
            _PortraitColorPageImagesContentPresenterDataTemplate = value;
        }
    }

    private DataTemplate _PortraitGrayscalePageImagesContentPresenterDataTemplate;

    public DataTemplate PortraitGrayscalePageImagesContentPresenterDataTemplate
    {
        get
        {
            return _PortraitGrayscalePageImagesContentPresenterDataTemplate;
        }
        set
        {
            _PortraitGrayscalePageImagesContentPresenterDataTemplate = value;
        }
    }

    private DataTemplate _PortraitMonochromePageImagesContentPresenterDataTemplate;

    public DataTemplate PortraitMonochromePageImagesContentPresenterDataTemplate
    {
        get
        {
            return _PortraitMonochromePageImagesContentPresenterDataTemplate;
        }
        set
        {
            _PortraitMonochromePageImagesContentPresenterDataTemplate = value;
        }
    }

    private DataTemplate _LandscapeColorPageImagesContentPresenterDataTemplate;

    public DataTemplate LandscapeColorPageImagesContentPresenterDataTemplate
    {
        get
        {
            return _LandscapeColorPageImagesContentPresenterDataTemplate;
        }
        set
        {
            _LandscapeColorPageImagesContentPresenterDataTemplate = value;
        }
    }

    private DataTemplate _LandscapeGrayscalePageImagesContentPresenterDataTemplate;

    public DataTemplate LandscapeGrayscalePageImagesContentPresenterDataTemplate
    {
        get
        {
            return _LandscapeGrayscalePageImagesContentPresenterDataTemplate;
        }
        set
        {
            _LandscapeGrayscalePageImagesContentPresenterDataTemplate = value;
        }
    }

    private DataTemplate _LandscapeMonochromePageImagesContentPresenterDataTemplate;

    public DataTemplate LandscapeMonochromePageImagesContentPresenterDataTemplate
    {
        get
        {
            return _LandscapeMonochromePageImagesContentPresenterDataTemplate;
        }
        set
        {
            _LandscapeMonochromePageImagesContentPresenterDataTemplate = value;
        }
    }

    protected override DataTemplate SelectTemplateCore(object item)
    {
        // Forwards to the two-argument overload with a null container, which that overload never
        // reads.
        return SelectTemplateCore(item, null);
    }

    protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
    {
        // The item must be a PreviewImageVM: any other type throws InvalidCastException here, and
        // a null item throws NullReferenceException when PathType is read.
        var vm = (PreviewImageVM)item;

        // Matching is exact and case-sensitive, so "portraitcolor" does not hit the
        // "PortraitColor" case and falls through to the default.
        switch (vm.PathType)
        {
            case "PortraitColor":
                return _PortraitColorPageImagesContentPresenterDataTemplate;

            case "PortraitGrayscale":
                return _PortraitGrayscalePageImagesContentPresenterDataTemplate;

            case "PortraitMonochrome":
                return _PortraitMonochromePageImagesContentPresenterDataTemplate;

            case "LandscapeMonochrome":
                return _LandscapeMonochromePageImagesContentPresenterDataTemplate;

            case "LandscapeColor":
                return _LandscapeColorPageImagesContentPresenterDataTemplate;

            // There is no explicit "LandscapeGrayscale" case: that value, a null PathType and any
            // unrecognised string all land here.
            default:
                return _LandscapeGrayscalePageImagesContentPresenterDataTemplate;
        }
    }
}
