#pragma warning disable 1591

namespace IXVEVO.PSA.V4.DCALib.HP_PSA_V4_DCALib_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private void StaticInitializer_102_DefaultSwitchControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.DefaultSwitchControl).TypeHandle);
        }
        private void StaticInitializer_103_FamilyFilteringControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.FamilyFilteringControl).TypeHandle);
        }
        private void StaticInitializer_104_BooleanToChevronGlyphConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToChevronGlyphConverter).TypeHandle);
        }
        private void StaticInitializer_105_GroupNameControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.GroupNameControl).TypeHandle);
        }
        private void StaticInitializer_106_UniformGrid()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.UniformGrid).TypeHandle);
        }
        private void StaticInitializer_108_Nullable()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<bool>).TypeHandle);
        }
        private void StaticInitializer_109_DoubleToString()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.DoubleToString).TypeHandle);
        }
        private void StaticInitializer_110_SizeToRangeString()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.SizeToRangeString).TypeHandle);
        }
        private void StaticInitializer_111_StringToMultiTypeWrapper()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.StringToMultiTypeWrapper).TypeHandle);
        }
        private void StaticInitializer_112_CustomComboBox()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.CustomComboBox).TypeHandle);
        }
        private void StaticInitializer_113_GeneralPickOneControlTemplateSelecter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter).TypeHandle);
        }
        private void StaticInitializer_114_SimpleTextBoxControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.SimpleTextBoxControl).TypeHandle);
        }
        private void StaticInitializer_115_DummyButton()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.DummyButton).TypeHandle);
        }
        private void StaticInitializer_116_DeviceTab()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.DeviceTab).TypeHandle);
        }
        private void StaticInitializer_117_GeneralPickOneControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControl).TypeHandle);
        }
        private void StaticInitializer_118_PresetControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.PresetControl).TypeHandle);
        }
        private void StaticInitializer_119_BooleanToGridLength()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToGridLength).TypeHandle);
        }
        private void StaticInitializer_120_RenderingEngineControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.RenderingEngineControl).TypeHandle);
        }
        private void StaticInitializer_121_ScalingResizeControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.ScalingResizeControl).TypeHandle);
        }
        private void StaticInitializer_122_ShowDefaultValueControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.ShowDefaultValueControl).TypeHandle);
        }
        private void StaticInitializer_123_FeatureListDataTemplateSelector()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector).TypeHandle);
        }
        private void StaticInitializer_124_FeatureListControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListControl).TypeHandle);
        }
        private void StaticInitializer_125_PresetPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.PresetPopup).TypeHandle);
        }
        private void StaticInitializer_126_PointConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.PointConverter).TypeHandle);
        }
        private void StaticInitializer_127_PathGeometryToRectGeometry()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.PathGeometryToRectGeometry).TypeHandle);
        }
        private void StaticInitializer_128_StringToVisibility()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.StringToVisibility).TypeHandle);
        }
        private void StaticInitializer_129_SizeConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.SizeConverter).TypeHandle);
        }
        private void StaticInitializer_130_PositionConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.PositionConverter).TypeHandle);
        }
        private void StaticInitializer_131_ImageTemplateSelector()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector).TypeHandle);
        }
        private void StaticInitializer_132_TilesBrush()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Media.TilesBrush).TypeHandle);
        }
        private void StaticInitializer_133_XamlCompositionEffectBrushBase()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Media.XamlCompositionEffectBrushBase).TypeHandle);
        }
        private void StaticInitializer_135_Uri()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Uri).TypeHandle);
        }
        private void StaticInitializer_136_DpiMode()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Media.DpiMode).TypeHandle);
        }
        private void StaticInitializer_138_LayoutTransformControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.LayoutTransformControl).TypeHandle);
        }
        private void StaticInitializer_140_PreviewControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.PreviewControl).TypeHandle);
        }
        private void StaticInitializer_141_FeatureListConfigControlDataTemplateSelector()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector).TypeHandle);
        }
        private void StaticInitializer_142_ScalingControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.ScalingControl).TypeHandle);
        }
        private void StaticInitializer_143_JobSecureModeConfigControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.JobSecureModeConfigControl).TypeHandle);
        }
        private void StaticInitializer_144_SimpleConfigControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControl).TypeHandle);
        }
        private void StaticInitializer_145_FeatureListControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListControl).TypeHandle);
        }
        private void StaticInitializer_146_PresetPopupControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.PresetPopupControl).TypeHandle);
        }
        private void StaticInitializer_147_SimpleConfigControlDataTemplateSelector()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector).TypeHandle);
        }
        private void StaticInitializer_148_SummaryControl()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.SummaryControl).TypeHandle);
        }
        private void StaticInitializer_149_FeaturePopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopup).TypeHandle);
        }
        private void StaticInitializer_150_ElevationAdvertisingWindow()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.ElevationAdvertisingWindow).TypeHandle);
        }
        private void StaticInitializer_151_FeaturePopupWindowButton()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.FeaturePopupWindowButton).TypeHandle);
        }
        private void StaticInitializer_152_PopupDataTemplateSelector()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector).TypeHandle);
        }
        private void StaticInitializer_153_RenderingEngineInfoPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.RenderingEngineInfoPopup).TypeHandle);
        }
        private void StaticInitializer_154_ColorAdjustmentsPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.ColorAdjustmentsPopup).TypeHandle);
        }
        private void StaticInitializer_155_FWVersionWarningPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.FWVersionWarningPopup).TypeHandle);
        }
        private void StaticInitializer_156_XpsPreviewPagesWarningPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.XpsPreviewPagesWarningPopup).TypeHandle);
        }
        private void StaticInitializer_157_DisablePreviewPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.DisablePreviewPopup).TypeHandle);
        }
        private void StaticInitializer_158_AboutHPClickPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.AboutHPClickPopup).TypeHandle);
        }
        private void StaticInitializer_159_MessagePopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.MessagePopup).TypeHandle);
        }
        private void StaticInitializer_160_PresetPopupCreatePreset()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.PresetPopupCreatePreset).TypeHandle);
        }
        private void StaticInitializer_161_CancelInstallationPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.CancelInstallationPopup).TypeHandle);
        }
        private void StaticInitializer_162_AdditionalPackageNeededPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.AdditionalPackageNeededPopup).TypeHandle);
        }
        private void StaticInitializer_163_CustomPaperSizePopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.CustomPaperSizePopup).TypeHandle);
        }
        private void StaticInitializer_164_AboutPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.AboutPopup).TypeHandle);
        }
        private void StaticInitializer_165_DateTimeToString()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.DateTimeToString).TypeHandle);
        }
        private void StaticInitializer_166_IntToString()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.IntToString).TypeHandle);
        }
        private void StaticInitializer_167_UnitConverter()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.UnitConverter).TypeHandle);
        }
        private void StaticInitializer_168_PresetPopupMessage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.PresetPopupMessage).TypeHandle);
        }
        private void StaticInitializer_169_PresetPopupUpdate()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.PresetPopupUpdate).TypeHandle);
        }
        private void StaticInitializer_170_ProgressBar()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressBar).TypeHandle);
        }
        private void StaticInitializer_172_ProgressBarTemplateSettings()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressBarTemplateSettings).TypeHandle);
        }
        private void StaticInitializer_173_RefreshPopup()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.RefreshPopup).TypeHandle);
        }
        private void StaticInitializer_174_FWVersionWarning()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.FWVersionWarning).TypeHandle);
        }
        private void StaticInitializer_175_QueueSelection()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.QueueSelection).TypeHandle);
        }
        private void StaticInitializer_176_VirtualPrinterMainPage()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.VirtualPrinterMainPage).TypeHandle);
        }
        private void StaticInitializer_177_XpsPreviewPagesWarning()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.XpsPreviewPagesWarning).TypeHandle);
        }
        private void StaticInitializer_178_VirtualPrinterSettingsWindow()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::VirtualPrinterSettingsWindow).TypeHandle);
        }
        private void StaticInitializer_179_TreeViewNode()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode).TypeHandle);
        }
        private void StaticInitializer_180_IList()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>).TypeHandle);
        }
        private void VectorAdd_29_BehaviorCollection (object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.DependencyObject> vector = (global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.DependencyObject>)instance;
            global::Microsoft.UI.Xaml.DependencyObject arg = (global::Microsoft.UI.Xaml.DependencyObject)item;
            vector.Add(arg);
        }
        private void VectorAdd_34_ActionCollection (object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.DependencyObject> vector = (global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.DependencyObject>)instance;
            global::Microsoft.UI.Xaml.DependencyObject arg = (global::Microsoft.UI.Xaml.DependencyObject)item;
            vector.Add(arg);
        }
        private void VectorAdd_180_IList (object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.TreeViewNode> vector = (global::System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.TreeViewNode>)instance;
            global::Microsoft.UI.Xaml.Controls.TreeViewNode arg = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)item;
            vector.Add(arg);
        }
    }
}

#pragma warning restore 1591
