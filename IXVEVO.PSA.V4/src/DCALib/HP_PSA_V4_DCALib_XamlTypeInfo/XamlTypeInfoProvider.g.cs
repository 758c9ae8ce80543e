namespace IXVEVO.PSA.V4.DCALib.HP_PSA_V4_DCALib_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private void set_78_UniformGrid_Orientation(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Controls.UniformGrid)instance).Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation) Value;
        }

        private object get_79_UniformGrid_AutoLayout(object instance)
        {
            return global::CommunityToolkit.WinUI.Controls.UniformGrid.GetAutoLayout((global::Microsoft.UI.Xaml.FrameworkElement)instance);
        }

        private void set_79_UniformGrid_AutoLayout(object instance, object Value)
        {
            global::CommunityToolkit.WinUI.Controls.UniformGrid.SetAutoLayout((global::Microsoft.UI.Xaml.FrameworkElement)instance, (global::System.Nullable<bool>) Value);
        }

        private object get_80_GeneralPickOneControlTemplateSelecter_NormalTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter)instance).NormalTemplate;
        }

        private void set_80_GeneralPickOneControlTemplateSelecter_NormalTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter)instance).NormalTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_81_GeneralPickOneControlTemplateSelecter_HasMoreOptionTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter)instance).HasMoreOptionTemplate;
        }

        private void set_81_GeneralPickOneControlTemplateSelecter_HasMoreOptionTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter)instance).HasMoreOptionTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_82_GeneralPickOneControlTemplateSelecter_ItemAddableTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter)instance).ItemAddableTemplate;
        }

        private void set_82_GeneralPickOneControlTemplateSelecter_ItemAddableTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter)instance).ItemAddableTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_83_GeneralPickOneControlTemplateSelecter_HasMoreOptionItemAddableTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter)instance).HasMoreOptionItemAddableTemplate;
        }

        private void set_83_GeneralPickOneControlTemplateSelecter_HasMoreOptionItemAddableTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter)instance).HasMoreOptionItemAddableTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_84_FeatureListDataTemplateSelector_GroupNameTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).GroupNameTemplate;
        }

        private void set_84_FeatureListDataTemplateSelector_GroupNameTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).GroupNameTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_85_FeatureListDataTemplateSelector_SimpleComboTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).SimpleComboTemplate;
        }

        private void set_85_FeatureListDataTemplateSelector_SimpleComboTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).SimpleComboTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_86_FeatureListDataTemplateSelector_SimpleSwitchTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).SimpleSwitchTemplate;
        }

        private void set_86_FeatureListDataTemplateSelector_SimpleSwitchTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).SimpleSwitchTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_87_FeatureListDataTemplateSelector_SimpleNumericTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).SimpleNumericTemplate;
        }

        private void set_87_FeatureListDataTemplateSelector_SimpleNumericTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).SimpleNumericTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_88_FeatureListDataTemplateSelector_ImageRadioTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).ImageRadioTemplate;
        }

        private void set_88_FeatureListDataTemplateSelector_ImageRadioTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).ImageRadioTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_89_FeatureListDataTemplateSelector_JobSecureModeTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).JobSecureModeTemplate;
        }

        private void set_89_FeatureListDataTemplateSelector_JobSecureModeTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).JobSecureModeTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_90_FeatureListDataTemplateSelector_SimpleTextBoxTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).SimpleTextBoxTemplate;
        }

        private void set_90_FeatureListDataTemplateSelector_SimpleTextBoxTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).SimpleTextBoxTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_91_FeatureListDataTemplateSelector_ScalingTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).ScalingTemplate;
        }

        private void set_91_FeatureListDataTemplateSelector_ScalingTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).ScalingTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_92_FeatureListDataTemplateSelector_ActivatePdfPasstroughTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).ActivatePdfPasstroughTemplate;
        }

        private void set_92_FeatureListDataTemplateSelector_ActivatePdfPasstroughTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).ActivatePdfPasstroughTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_93_FeatureListDataTemplateSelector_RenderingEngineTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).RenderingEngineTemplate;
        }

        private void set_93_FeatureListDataTemplateSelector_RenderingEngineTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).RenderingEngineTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_94_FeatureListDataTemplateSelector_FamilyFilteringTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).FamilyFilteringTemplate;
        }

        private void set_94_FeatureListDataTemplateSelector_FamilyFilteringTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).FamilyFilteringTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_95_FeatureListDataTemplateSelector_JobStorageDeleteTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).JobStorageDeleteTemplate;
        }

        private void set_95_FeatureListDataTemplateSelector_JobStorageDeleteTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).JobStorageDeleteTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_96_FeatureListDataTemplateSelector_BorderlessKeepScaleTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).BorderlessKeepScaleTemplate;
        }

        private void set_96_FeatureListDataTemplateSelector_BorderlessKeepScaleTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).BorderlessKeepScaleTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_97_FeatureListDataTemplateSelector_MirrorTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).MirrorTemplate;
        }

        private void set_97_FeatureListDataTemplateSelector_MirrorTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector)instance).MirrorTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_98_FeatureListControl_ItemsMargin(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListControl)instance).ItemsMargin;
        }

        private void set_98_FeatureListControl_ItemsMargin(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListControl)instance).ItemsMargin = (global::Microsoft.UI.Xaml.Thickness) Value;
        }

        private object get_99_FeatureListControl_SelectedGroup(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListControl)instance).SelectedGroup;
        }

        private object get_100_ImageTemplateSelector_PortraitColorPageImagesContentPresenterDataTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).PortraitColorPageImagesContentPresenterDataTemplate;
        }

        private void set_100_ImageTemplateSelector_PortraitColorPageImagesContentPresenterDataTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).PortraitColorPageImagesContentPresenterDataTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_101_ImageTemplateSelector_PortraitGrayscalePageImagesContentPresenterDataTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).PortraitGrayscalePageImagesContentPresenterDataTemplate;
        }

        private void set_101_ImageTemplateSelector_PortraitGrayscalePageImagesContentPresenterDataTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).PortraitGrayscalePageImagesContentPresenterDataTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_102_ImageTemplateSelector_PortraitMonochromePageImagesContentPresenterDataTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).PortraitMonochromePageImagesContentPresenterDataTemplate;
        }

        private void set_102_ImageTemplateSelector_PortraitMonochromePageImagesContentPresenterDataTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).PortraitMonochromePageImagesContentPresenterDataTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_103_ImageTemplateSelector_LandscapeColorPageImagesContentPresenterDataTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).LandscapeColorPageImagesContentPresenterDataTemplate;
        }

        private void set_103_ImageTemplateSelector_LandscapeColorPageImagesContentPresenterDataTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).LandscapeColorPageImagesContentPresenterDataTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_104_ImageTemplateSelector_LandscapeGrayscalePageImagesContentPresenterDataTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).LandscapeGrayscalePageImagesContentPresenterDataTemplate;
        }

        private void set_104_ImageTemplateSelector_LandscapeGrayscalePageImagesContentPresenterDataTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).LandscapeGrayscalePageImagesContentPresenterDataTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_105_ImageTemplateSelector_LandscapeMonochromePageImagesContentPresenterDataTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).LandscapeMonochromePageImagesContentPresenterDataTemplate;
        }

        private void set_105_ImageTemplateSelector_LandscapeMonochromePageImagesContentPresenterDataTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector)instance).LandscapeMonochromePageImagesContentPresenterDataTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_106_TilesBrush_TextureUri(object instance)
        {
            return ((global::CommunityToolkit.WinUI.Media.TilesBrush)instance).TextureUri;
        }

        private void set_106_TilesBrush_TextureUri(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Media.TilesBrush)instance).TextureUri = (global::System.Uri) Value;
        }

        private object get_107_TilesBrush_DpiMode(object instance)
        {
            return ((global::CommunityToolkit.WinUI.Media.TilesBrush)instance).DpiMode;
        }

        private void set_107_TilesBrush_DpiMode(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Media.TilesBrush)instance).DpiMode = (global::CommunityToolkit.WinUI.Media.DpiMode) Value;
        }

        private object get_108_XamlCompositionEffectBrushBase_IsEnabled(object instance)
        {
            return ((global::CommunityToolkit.WinUI.Media.XamlCompositionEffectBrushBase)instance).IsEnabled;
        }

        private void set_108_XamlCompositionEffectBrushBase_IsEnabled(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Media.XamlCompositionEffectBrushBase)instance).IsEnabled = (bool) Value;
        }

        private object get_109_LayoutTransformControl_Child(object instance)
        {
            return ((global::CommunityToolkit.WinUI.Controls.LayoutTransformControl)instance).Child;
        }

        private void set_109_LayoutTransformControl_Child(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Controls.LayoutTransformControl)instance).Child = (global::Microsoft.UI.Xaml.FrameworkElement) Value;
        }

        private object get_110_LayoutTransformControl_Transform(object instance)
        {
            return ((global::CommunityToolkit.WinUI.Controls.LayoutTransformControl)instance).Transform;
        }

        private void set_110_LayoutTransformControl_Transform(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Controls.LayoutTransformControl)instance).Transform = (global::Microsoft.UI.Xaml.Media.Transform) Value;
        }

        private object get_111_FeatureListConfigControlDataTemplateSelector_GroupNameTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector)instance).GroupNameTemplate;
        }

        private void set_111_FeatureListConfigControlDataTemplateSelector_GroupNameTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector)instance).GroupNameTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_112_FeatureListConfigControlDataTemplateSelector_SimpleControlTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector)instance).SimpleControlTemplate;
        }

        private void set_112_FeatureListConfigControlDataTemplateSelector_SimpleControlTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector)instance).SimpleControlTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_113_FeatureListConfigControlDataTemplateSelector_JobSecureModeControlTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector)instance).JobSecureModeControlTemplate;
        }

        private void set_113_FeatureListConfigControlDataTemplateSelector_JobSecureModeControlTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector)instance).JobSecureModeControlTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_114_FeatureListConfigControlDataTemplateSelector_ScalingControlTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector)instance).ScalingControlTemplate;
        }

        private void set_114_FeatureListConfigControlDataTemplateSelector_ScalingControlTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector)instance).ScalingControlTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_115_FeatureListControl_ItemsMargin(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListControl)instance).ItemsMargin;
        }

        private void set_115_FeatureListControl_ItemsMargin(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListControl)instance).ItemsMargin = (global::Microsoft.UI.Xaml.Thickness) Value;
        }

        private object get_116_SimpleConfigControlDataTemplateSelector_SimpleComboTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).SimpleComboTemplate;
        }

        private void set_116_SimpleConfigControlDataTemplateSelector_SimpleComboTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).SimpleComboTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_117_SimpleConfigControlDataTemplateSelector_SimpleSwitchTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).SimpleSwitchTemplate;
        }

        private void set_117_SimpleConfigControlDataTemplateSelector_SimpleSwitchTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).SimpleSwitchTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_118_SimpleConfigControlDataTemplateSelector_SimpleNumericTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).SimpleNumericTemplate;
        }

        private void set_118_SimpleConfigControlDataTemplateSelector_SimpleNumericTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).SimpleNumericTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_119_SimpleConfigControlDataTemplateSelector_ImageRadioTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).ImageRadioTemplate;
        }

        private void set_119_SimpleConfigControlDataTemplateSelector_ImageRadioTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).ImageRadioTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_120_SimpleConfigControlDataTemplateSelector_SimpleTextBoxTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).SimpleTextBoxTemplate;
        }

        private void set_120_SimpleConfigControlDataTemplateSelector_SimpleTextBoxTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).SimpleTextBoxTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_121_SimpleConfigControlDataTemplateSelector_ActivatePdfPasstroughTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).ActivatePdfPasstroughTemplate;
        }

        private void set_121_SimpleConfigControlDataTemplateSelector_ActivatePdfPasstroughTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).ActivatePdfPasstroughTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_122_SimpleConfigControlDataTemplateSelector_RenderingEngineTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).RenderingEngineTemplate;
        }

        private void set_122_SimpleConfigControlDataTemplateSelector_RenderingEngineTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).RenderingEngineTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_123_SimpleConfigControlDataTemplateSelector_FamilyFilteringTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).FamilyFilteringTemplate;
        }

        private void set_123_SimpleConfigControlDataTemplateSelector_FamilyFilteringTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).FamilyFilteringTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_124_SimpleConfigControlDataTemplateSelector_JobStorageDeleteTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).JobStorageDeleteTemplate;
        }

        private void set_124_SimpleConfigControlDataTemplateSelector_JobStorageDeleteTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).JobStorageDeleteTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_125_SimpleConfigControlDataTemplateSelector_BorderlessKeepScaleTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).BorderlessKeepScaleTemplate;
        }

        private void set_125_SimpleConfigControlDataTemplateSelector_BorderlessKeepScaleTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).BorderlessKeepScaleTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_126_SimpleConfigControlDataTemplateSelector_MirrorTemplate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).MirrorTemplate;
        }

        private void set_126_SimpleConfigControlDataTemplateSelector_MirrorTemplate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector)instance).MirrorTemplate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_127_PopupDataTemplateSelector_AboutPopup(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).AboutPopup;
        }

        private void set_127_PopupDataTemplateSelector_AboutPopup(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).AboutPopup = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_128_PopupDataTemplateSelector_CustomPaperSizePopup(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).CustomPaperSizePopup;
        }

        private void set_128_PopupDataTemplateSelector_CustomPaperSizePopup(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).CustomPaperSizePopup = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_129_PopupDataTemplateSelector_AdditionalPackageNeededPopup(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).AdditionalPackageNeededPopup;
        }

        private void set_129_PopupDataTemplateSelector_AdditionalPackageNeededPopup(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).AdditionalPackageNeededPopup = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_130_PopupDataTemplateSelector_CancelInstallationPopup(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).CancelInstallationPopup;
        }

        private void set_130_PopupDataTemplateSelector_CancelInstallationPopup(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).CancelInstallationPopup = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_131_PopupDataTemplateSelector_PresetPopupCreate(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).PresetPopupCreate;
        }

        private void set_131_PopupDataTemplateSelector_PresetPopupCreate(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).PresetPopupCreate = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_132_PopupDataTemplateSelector_PresetPopupMessage(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).PresetPopupMessage;
        }

        private void set_132_PopupDataTemplateSelector_PresetPopupMessage(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).PresetPopupMessage = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_133_PopupDataTemplateSelector_AboutHPClickPopup(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).AboutHPClickPopup;
        }

        private void set_133_PopupDataTemplateSelector_AboutHPClickPopup(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).AboutHPClickPopup = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_134_PopupDataTemplateSelector_DisablePreviewPopup(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).DisablePreviewPopup;
        }

        private void set_134_PopupDataTemplateSelector_DisablePreviewPopup(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).DisablePreviewPopup = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }

        private object get_135_PopupDataTemplateSelector_XPSPreviewPagesWarning(object instance)
        {
            return ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).XPSPreviewPagesWarning;
        }

        private void set_135_PopupDataTemplateSelector_XPSPreviewPagesWarning(object instance, object Value)
        {
            ((global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector)instance).XPSPreviewPagesWarning = (global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
    }
}
