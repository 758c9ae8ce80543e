#pragma warning disable 1591

namespace IXVEVO.PSA.V4.DCALib.HP_PSA_V4_DCALib_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private int LookupTypeIndexByName(global::System.String typeName)
        {
            if (this._typeNameTable == null)
            {
                this.InitTypeTables();
            }

            for (int i=0; i < this._typeNameTable.Length; i++)
            {
                if (0 == global::System.String.CompareOrdinal(this._typeNameTable[i], typeName))
                {
                    return i;
                }
            }
            return -1;
        }

        private int LookupTypeIndexByType(global::System.Type type)
        {
            if (this._typeTable == null)
            {
                this.InitTypeTables();
            }

            for (int i=0; i < this._typeTable.Length; i++)
            {
                if (type ==  this._typeTable[i])
                {
                    return i;
                }
            }

            return -1;
        }

        private object Activate_0_StringToGPDStringConverter() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.StringToGPDStringConverter(); }
        private object Activate_2_BooleanToVisibility() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToVisibility(); }
        private object Activate_3_ReversedBooleanToVisibility() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.ReversedBooleanToVisibility(); }
        private object Activate_18_VisibilityToBoolean() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.VisibilityToBoolean(); }
        private object Activate_20_StringAddConverter() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.StringAddConverter(); }
        private object Activate_21_WarningLevelToImage() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.WarningLevelToImage(); }
        private object Activate_22_PopupPosition() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.PopupPosition(); }
        private object Activate_23_BooleanToCategoryFontWeight() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToCategoryFontWeight(); }
        private object Activate_24_BooleanToCategoryBackgroundColor() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToCategoryBackgroundColor(); }
        private object Activate_25_BooleanToTreeViewPadding() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToTreeViewPadding(); }
        private object Activate_29_BehaviorCollection() { return new global::Microsoft.Xaml.Interactivity.BehaviorCollection(); }
        private object Activate_31_DataTriggerBehavior() { return new global::Microsoft.Xaml.Interactivity.DataTriggerBehavior(); }
        private object Activate_34_ActionCollection() { return new global::Microsoft.Xaml.Interactivity.ActionCollection(); }
        private object Activate_36_ChangePropertyAction() { return new global::Microsoft.Xaml.Interactivity.ChangePropertyAction(); }
        private object Activate_43_WindowsProgressRing() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.WindowsProgressRing(); }
        private object Activate_48_ProgressRing() { return new global::Microsoft.UI.Xaml.Controls.ProgressRing(); }
        private object Activate_57_HighlightTextBlockControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.HighlightTextBlockControl(); }
        private object Activate_60_TextToVisibility() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.TextToVisibility(); }
        private object Activate_61_ReversedTextToVisibility() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.ReversedTextToVisibility(); }
        private object Activate_63_ToggleValueToString() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.ToggleValueToString(); }
        private object Activate_65_NameToImageSourceConverter() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.NameToImageSourceConverter(); }
        private object Activate_66_ReverseVisibility() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.ReverseVisibility(); }
        private object Activate_68_ConfigWindow() { return new global::IXVEVO.PSA.V4.DCALib.ConfigWindow(); }
        private object Activate_71_MainPage() { return new global::IXVEVO.PSA.V4.DCALib.View.MainPage(); }
        private object Activate_75_ConstraintMessageBox() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.ConstraintMessageBox(); }
        private object Activate_76_LockToggleControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.LockToggleControl(); }
        private object Activate_77_MacroTextBlock() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.MacroTextBlock(); }
        private object Activate_78_MessageTextBlock() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.MessageTextBlock(); }
        private object Activate_79_MoreOptiontDataTemplateSelector() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.MoreOptiontDataTemplateSelector(); }
        private object Activate_82_JobSecureModeControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.JobSecureModeControl(); }
        private object Activate_83_ScalingControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.ScalingControl(); }
        private object Activate_84_SimpleNumericControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.SimpleNumericControl(); }
        private object Activate_85_ImageRadioControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.ImageRadioControl(); }
        private object Activate_86_SimpleSwitchControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.SimpleSwitchControl(); }
        private object Activate_87_SimpleComboControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.SimpleComboControl(); }
        private object Activate_88_DockPanel() { return new global::CommunityToolkit.WinUI.Controls.DockPanel(); }
        private object Activate_92_MoreOptionControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.MoreOptionControl(); }
        private object Activate_93_NumericUpDownControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.NumericUpDownControl(); }
        private object Activate_95_WarningMessageBox() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.WarningMessageBox(); }
        private object Activate_96_ActivatePdfPasstroughControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.ActivatePdfPasstroughControl(); }
        private object Activate_97_BorderlessKeepScaleControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.BorderlessKeepScaleControl(); }
        private object Activate_99_CheckBoxListView() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.CheckBoxListView(); }
        private object Activate_101_CheckBoxListView() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.CheckBoxListView(); }
        private object Activate_102_DefaultSwitchControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.DefaultSwitchControl(); }
        private object Activate_103_FamilyFilteringControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.FamilyFilteringControl(); }
        private object Activate_104_BooleanToChevronGlyphConverter() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToChevronGlyphConverter(); }
        private object Activate_105_GroupNameControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.GroupNameControl(); }
        private object Activate_106_UniformGrid() { return new global::CommunityToolkit.WinUI.Controls.UniformGrid(); }
        private object Activate_109_DoubleToString() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.DoubleToString(); }
        private object Activate_110_SizeToRangeString() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.SizeToRangeString(); }
        private object Activate_111_StringToMultiTypeWrapper() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.StringToMultiTypeWrapper(); }
        private object Activate_112_CustomComboBox() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.CustomComboBox(); }
        private object Activate_113_GeneralPickOneControlTemplateSelecter() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControlTemplateSelecter(); }
        private object Activate_114_SimpleTextBoxControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.SimpleTextBoxControl(); }
        private object Activate_115_DummyButton() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.DummyButton(); }
        private object Activate_116_DeviceTab() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.DeviceTab(); }
        private object Activate_117_GeneralPickOneControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.GeneralPickOneControl(); }
        private object Activate_118_PresetControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.PresetControl(); }
        private object Activate_119_BooleanToGridLength() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToGridLength(); }
        private object Activate_120_RenderingEngineControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.RenderingEngineControl(); }
        private object Activate_121_ScalingResizeControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.ScalingResizeControl(); }
        private object Activate_122_ShowDefaultValueControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.ShowDefaultValueControl(); }
        private object Activate_123_FeatureListDataTemplateSelector() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListDataTemplateSelector(); }
        private object Activate_124_FeatureListControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureListControl(); }
        private object Activate_125_PresetPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.PresetPopup(); }
        private object Activate_126_PointConverter() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.PointConverter(); }
        private object Activate_127_PathGeometryToRectGeometry() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.PathGeometryToRectGeometry(); }
        private object Activate_128_StringToVisibility() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.StringToVisibility(); }
        private object Activate_129_SizeConverter() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.SizeConverter(); }
        private object Activate_130_PositionConverter() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.PositionConverter(); }
        private object Activate_131_ImageTemplateSelector() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.ImageTemplateSelector(); }
        private object Activate_132_TilesBrush() { return new global::CommunityToolkit.WinUI.Media.TilesBrush(); }
        private object Activate_138_LayoutTransformControl() { return new global::CommunityToolkit.WinUI.Controls.LayoutTransformControl(); }
        private object Activate_140_PreviewControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.PreviewControl(); }
        private object Activate_141_FeatureListConfigControlDataTemplateSelector() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListConfigControlDataTemplateSelector(); }
        private object Activate_142_ScalingControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.ScalingControl(); }
        private object Activate_143_JobSecureModeConfigControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.JobSecureModeConfigControl(); }
        private object Activate_144_SimpleConfigControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControl(); }
        private object Activate_145_FeatureListControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.FeatureListControl(); }
        private object Activate_146_PresetPopupControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.PresetPopupControl(); }
        private object Activate_147_SimpleConfigControlDataTemplateSelector() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig.SimpleConfigControlDataTemplateSelector(); }
        private object Activate_148_SummaryControl() { return new global::IXVEVO.PSA.V4.DCALib.View.Controls.SummaryControl(); }
        private object Activate_149_FeaturePopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopup(); }
        private object Activate_151_FeaturePopupWindowButton() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.FeaturePopupWindowButton(); }
        private object Activate_152_PopupDataTemplateSelector() { return new global::IXVEVO.PSA.V4.DCALib.View.PopupDataTemplateSelector(); }
        private object Activate_153_RenderingEngineInfoPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.RenderingEngineInfoPopup(); }
        private object Activate_154_ColorAdjustmentsPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.ColorAdjustmentsPopup(); }
        private object Activate_155_FWVersionWarningPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.FWVersionWarningPopup(); }
        private object Activate_156_XpsPreviewPagesWarningPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.XpsPreviewPagesWarningPopup(); }
        private object Activate_157_DisablePreviewPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.DisablePreviewPopup(); }
        private object Activate_158_AboutHPClickPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.AboutHPClickPopup(); }
        private object Activate_159_MessagePopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.MessagePopup(); }
        private object Activate_160_PresetPopupCreatePreset() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.PresetPopupCreatePreset(); }
        private object Activate_161_CancelInstallationPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.CancelInstallationPopup(); }
        private object Activate_162_AdditionalPackageNeededPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.AdditionalPackageNeededPopup(); }
        private object Activate_163_CustomPaperSizePopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.CustomPaperSizePopup(); }
        private object Activate_164_AboutPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.AboutPopup(); }
        private object Activate_165_DateTimeToString() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.DateTimeToString(); }
        private object Activate_166_IntToString() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.IntToString(); }
        private object Activate_167_UnitConverter() { return new global::IXVEVO.PSA.V4.DCALib.View.Converters.UnitConverter(); }
        private object Activate_168_PresetPopupMessage() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.PresetPopupMessage(); }
        private object Activate_169_PresetPopupUpdate() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.PresetPopupUpdate(); }
        private object Activate_170_ProgressBar() { return new global::Microsoft.UI.Xaml.Controls.ProgressBar(); }
        private object Activate_173_RefreshPopup() { return new global::IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent.RefreshPopup(); }
        private object Activate_175_QueueSelection() { return new global::IXVEVO.PSA.V4.DCALib.View.QueueSelection(); }
        private object Activate_176_VirtualPrinterMainPage() { return new global::IXVEVO.PSA.V4.DCALib.View.VirtualPrinterMainPage(); }
        private object Activate_179_TreeViewNode() { return new global::Microsoft.UI.Xaml.Controls.TreeViewNode(); }
        private void StaticInitializer_0_StringToGPDStringConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.StringToGPDStringConverter).TypeHandle); }
        private void StaticInitializer_2_BooleanToVisibility() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToVisibility).TypeHandle); }
        private void StaticInitializer_3_ReversedBooleanToVisibility() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.ReversedBooleanToVisibility).TypeHandle); }
        private void StaticInitializer_4_KeyboardActivationHelper() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.Helpers.KeyboardActivationHelper).TypeHandle); }
        private void StaticInitializer_7_Color() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Color).TypeHandle); }
        private void StaticInitializer_8_ValueType() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.ValueType).TypeHandle); }
        private void StaticInitializer_9_Byte() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Byte).TypeHandle); }
        private void StaticInitializer_10_Thickness() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Thickness).TypeHandle); }
        private void StaticInitializer_12_CornerRadius() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.CornerRadius).TypeHandle); }
        private void StaticInitializer_13_GridLength() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.GridLength).TypeHandle); }
        private void StaticInitializer_14_GridUnitType() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.GridUnitType).TypeHandle); }
        private void StaticInitializer_15_Enum() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Enum).TypeHandle); }
        private void StaticInitializer_16_FontWeight() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Text.FontWeight).TypeHandle); }
        private void StaticInitializer_18_VisibilityToBoolean() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.VisibilityToBoolean).TypeHandle); }
        private void StaticInitializer_20_StringAddConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.StringAddConverter).TypeHandle); }
        private void StaticInitializer_21_WarningLevelToImage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.WarningLevelToImage).TypeHandle); }
        private void StaticInitializer_22_PopupPosition() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.PopupPosition).TypeHandle); }
        private void StaticInitializer_23_BooleanToCategoryFontWeight() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToCategoryFontWeight).TypeHandle); }
        private void StaticInitializer_24_BooleanToCategoryBackgroundColor() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToCategoryBackgroundColor).TypeHandle); }
        private void StaticInitializer_25_BooleanToTreeViewPadding() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.BooleanToTreeViewPadding).TypeHandle); }
        private void StaticInitializer_28_Interaction() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Xaml.Interactivity.Interaction).TypeHandle); }
        private void StaticInitializer_29_BehaviorCollection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Xaml.Interactivity.BehaviorCollection).TypeHandle); }
        private void StaticInitializer_31_DataTriggerBehavior() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Xaml.Interactivity.DataTriggerBehavior).TypeHandle); }
        private void StaticInitializer_32_Trigger() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Xaml.Interactivity.Trigger).TypeHandle); }
        private void StaticInitializer_33_Behavior() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Xaml.Interactivity.Behavior).TypeHandle); }
        private void StaticInitializer_34_ActionCollection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Xaml.Interactivity.ActionCollection).TypeHandle); }
        private void StaticInitializer_35_ComparisonConditionType() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Xaml.Interactivity.ComparisonConditionType).TypeHandle); }
        private void StaticInitializer_36_ChangePropertyAction() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Xaml.Interactivity.ChangePropertyAction).TypeHandle); }
        private void StaticInitializer_43_WindowsProgressRing() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.WindowsProgressRing).TypeHandle); }
        private void StaticInitializer_46_Duration() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Duration).TypeHandle); }
        private void StaticInitializer_48_ProgressRing() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRing).TypeHandle); }
        private void StaticInitializer_49_ProgressRingTemplateSettings() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings).TypeHandle); }
        private void StaticInitializer_57_HighlightTextBlockControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.HighlightTextBlockControl).TypeHandle); }
        private void StaticInitializer_60_TextToVisibility() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.TextToVisibility).TypeHandle); }
        private void StaticInitializer_61_ReversedTextToVisibility() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.ReversedTextToVisibility).TypeHandle); }
        private void StaticInitializer_63_ToggleValueToString() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.ToggleValueToString).TypeHandle); }
        private void StaticInitializer_65_NameToImageSourceConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.NameToImageSourceConverter).TypeHandle); }
        private void StaticInitializer_66_ReverseVisibility() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Converters.ReverseVisibility).TypeHandle); }
        private void StaticInitializer_68_ConfigWindow() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.ConfigWindow).TypeHandle); }
        private void StaticInitializer_70_SettingsWindow() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.SettingsWindow).TypeHandle); }
        private void StaticInitializer_71_MainPage() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.MainPage).TypeHandle); }
        private void StaticInitializer_75_ConstraintMessageBox() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.ConstraintMessageBox).TypeHandle); }
        private void StaticInitializer_76_LockToggleControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.LockToggleControl).TypeHandle); }
        private void StaticInitializer_77_MacroTextBlock() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.MacroTextBlock).TypeHandle); }
        private void StaticInitializer_78_MessageTextBlock() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.MessageTextBlock).TypeHandle); }
        private void StaticInitializer_79_MoreOptiontDataTemplateSelector() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.MoreOptiontDataTemplateSelector).TypeHandle); }
        private void StaticInitializer_82_JobSecureModeControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl.JobSecureModeControl).TypeHandle); }
        private void StaticInitializer_83_ScalingControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.ScalingControl).TypeHandle); }
        private void StaticInitializer_84_SimpleNumericControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.SimpleNumericControl).TypeHandle); }
        private void StaticInitializer_85_ImageRadioControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.ImageRadioControl).TypeHandle); }
        private void StaticInitializer_86_SimpleSwitchControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.SimpleSwitchControl).TypeHandle); }
        private void StaticInitializer_87_SimpleComboControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.SimpleComboControl).TypeHandle); }
        private void StaticInitializer_88_DockPanel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.DockPanel).TypeHandle); }
        private void StaticInitializer_90_Dock() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.Dock).TypeHandle); }
        private void StaticInitializer_92_MoreOptionControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.MoreOptionControl).TypeHandle); }
        private void StaticInitializer_93_NumericUpDownControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.NumericUpDownControl).TypeHandle); }
        private void StaticInitializer_95_WarningMessageBox() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.WarningMessageBox).TypeHandle); }
        private void StaticInitializer_96_ActivatePdfPasstroughControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.ActivatePdfPasstroughControl).TypeHandle); }
        private void StaticInitializer_97_BorderlessKeepScaleControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.BorderlessKeepScaleControl).TypeHandle); }
        private void StaticInitializer_99_CheckBoxListView() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl.CheckBoxListView).TypeHandle); }
        private void StaticInitializer_101_CheckBoxListView() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl.CheckBoxListView).TypeHandle); }
    }
}

#pragma warning restore 1591
