using System;

namespace IXVEVO.PSA.V4.DCALib.HP_PSA_V4_DCALib_XamlTypeInfo
{
    using Microsoft.UI.Xaml;
    using Microsoft.UI.Xaml.Controls;
    using Microsoft.UI.Xaml.Controls.Primitives;
    using Microsoft.UI.Xaml.Data;
    using Microsoft.UI.Xaml.Input;
    using Microsoft.UI.Xaml.Media;
    using Microsoft.UI.Xaml.Media.Animation;
    using Microsoft.UI.Xaml.Media.Imaging;
    using Microsoft.UI.Xaml.Navigation;
    using Microsoft.UI.Xaml.Shapes;

    partial class XamlTypeInfoProvider
    {
        global::Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            XamlSystemBaseType xamlType = null;
            string typeName = _typeNameTable[typeIndex];
            Type userType = _typeTable[typeIndex];

            switch (typeIndex)
            {
            case 0:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_0_StringToGPDStringConverter;
                    userXamlType.StaticInitializer = StaticInitializer_0_StringToGPDStringConverter;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 1:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 2:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_2_BooleanToVisibility;
                    userXamlType.StaticInitializer = StaticInitializer_2_BooleanToVisibility;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 3:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_3_ReversedBooleanToVisibility;
                    userXamlType.StaticInitializer = StaticInitializer_3_ReversedBooleanToVisibility;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 4:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.StaticInitializer = StaticInitializer_4_KeyboardActivationHelper;
                    userXamlType.AddMemberName("EnableEnterToActivate");
                    userXamlType.AddMemberName("RemoveTabStopWhenChecked");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 5:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 6:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 7:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    userXamlType.StaticInitializer = StaticInitializer_7_Color;
                    userXamlType.AddMemberName("A");
                    userXamlType.AddMemberName("R");
                    userXamlType.AddMemberName("G");
                    userXamlType.AddMemberName("B");
                    xamlType=userXamlType;
                } 
            break;

            case 8:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.StaticInitializer = StaticInitializer_8_ValueType;
                    xamlType=userXamlType;
                } 
            break;

            case 9:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    userXamlType.StaticInitializer = StaticInitializer_9_Byte;
                    userXamlType.SetIsReturnTypeStub();
                    xamlType=userXamlType;
                } 
            break;

            case 10:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    userXamlType.StaticInitializer = StaticInitializer_10_Thickness;
                    userXamlType.AddMemberName("Left");
                    userXamlType.AddMemberName("Top");
                    userXamlType.AddMemberName("Right");
                    userXamlType.AddMemberName("Bottom");
                    xamlType=userXamlType;
                } 
            break;

            case 11:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 12:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    userXamlType.StaticInitializer = StaticInitializer_12_CornerRadius;
                    userXamlType.AddMemberName("TopLeft");
                    userXamlType.AddMemberName("TopRight");
                    userXamlType.AddMemberName("BottomRight");
                    userXamlType.AddMemberName("BottomLeft");
                    xamlType=userXamlType;
                } 
            break;

            case 13:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    userXamlType.StaticInitializer = StaticInitializer_13_GridLength;
                    userXamlType.AddMemberName("Value");
                    userXamlType.AddMemberName("GridUnitType");
                    userXamlType.AddMemberName("IsAbsolute");
                    userXamlType.AddMemberName("IsAuto");
                    userXamlType.AddMemberName("IsStar");
                    xamlType=userXamlType;
                } 
            break;

            case 14:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                    userXamlType.StaticInitializer = StaticInitializer_14_GridUnitType;
                    userXamlType.AddEnumValue("Auto", Microsoft.UI.Xaml.GridUnitType.Auto);
                    userXamlType.AddEnumValue("Pixel", Microsoft.UI.Xaml.GridUnitType.Pixel);
                    userXamlType.AddEnumValue("Star", Microsoft.UI.Xaml.GridUnitType.Star);
                    xamlType=userXamlType;
                } 
            break;

            case 15:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    userXamlType.StaticInitializer = StaticInitializer_15_Enum;
                    xamlType=userXamlType;
                } 
            break;

            case 16:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    userXamlType.StaticInitializer = StaticInitializer_16_FontWeight;
                    xamlType=userXamlType;
                } 
            break;

            case 17:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 18:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_18_VisibilityToBoolean;
                    userXamlType.StaticInitializer = StaticInitializer_18_VisibilityToBoolean;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 19:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 20:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_20_StringAddConverter;
                    userXamlType.StaticInitializer = StaticInitializer_20_StringAddConverter;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 21:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_21_WarningLevelToImage;
                    userXamlType.StaticInitializer = StaticInitializer_21_WarningLevelToImage;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 22:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_22_PopupPosition;
                    userXamlType.StaticInitializer = StaticInitializer_22_PopupPosition;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 23:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_23_BooleanToCategoryFontWeight;
                    userXamlType.StaticInitializer = StaticInitializer_23_BooleanToCategoryFontWeight;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 24:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_24_BooleanToCategoryBackgroundColor;
                    userXamlType.StaticInitializer = StaticInitializer_24_BooleanToCategoryBackgroundColor;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 25:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_25_BooleanToTreeViewPadding;
                    userXamlType.StaticInitializer = StaticInitializer_25_BooleanToTreeViewPadding;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 26:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 27:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 28:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.StaticInitializer = StaticInitializer_28_Interaction;
                    userXamlType.AddMemberName("Behaviors");
                    xamlType=userXamlType;
                } 
            break;

            case 29:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObjectCollection"));
                    userXamlType.StaticInitializer = StaticInitializer_29_BehaviorCollection;
                    userXamlType.SetIsReturnTypeStub();
                    userXamlType.CollectionAdd = VectorAdd_29_BehaviorCollection;
                    xamlType=userXamlType;
                } 
            break;

            case 30:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 31:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Trigger"));
                    userXamlType.Activator = Activate_31_DataTriggerBehavior;
                    userXamlType.StaticInitializer = StaticInitializer_31_DataTriggerBehavior;
                    userXamlType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                    userXamlType.AddMemberName("Binding");
                    userXamlType.AddMemberName("ComparisonCondition");
                    userXamlType.AddMemberName("Value");
                    xamlType=userXamlType;
                } 
            break;

            case 32:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Behavior"));
                    userXamlType.StaticInitializer = StaticInitializer_32_Trigger;
                    userXamlType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                    userXamlType.AddMemberName("Actions");
                    xamlType=userXamlType;
                } 
            break;

            case 33:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userXamlType.StaticInitializer = StaticInitializer_33_Behavior;
                    userXamlType.AddMemberName("AssociatedObject");
                    xamlType=userXamlType;
                } 
            break;

            case 34:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObjectCollection"));
                    userXamlType.StaticInitializer = StaticInitializer_34_ActionCollection;
                    userXamlType.SetIsReturnTypeStub();
                    userXamlType.CollectionAdd = VectorAdd_34_ActionCollection;
                    xamlType=userXamlType;
                } 
            break;

            case 35:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                    userXamlType.StaticInitializer = StaticInitializer_35_ComparisonConditionType;
                    userXamlType.AddEnumValue("Equal", Microsoft.Xaml.Interactivity.ComparisonConditionType.Equal);
                    userXamlType.AddEnumValue("NotEqual", Microsoft.Xaml.Interactivity.ComparisonConditionType.NotEqual);
                    userXamlType.AddEnumValue("LessThan", Microsoft.Xaml.Interactivity.ComparisonConditionType.LessThan);
                    userXamlType.AddEnumValue("LessThanOrEqual", Microsoft.Xaml.Interactivity.ComparisonConditionType.LessThanOrEqual);
                    userXamlType.AddEnumValue("GreaterThan", Microsoft.Xaml.Interactivity.ComparisonConditionType.GreaterThan);
                    userXamlType.AddEnumValue("GreaterThanOrEqual", Microsoft.Xaml.Interactivity.ComparisonConditionType.GreaterThanOrEqual);
                    xamlType=userXamlType;
                } 
            break;

            case 36:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userXamlType.Activator = Activate_36_ChangePropertyAction;
                    userXamlType.StaticInitializer = StaticInitializer_36_ChangePropertyAction;
                    userXamlType.AddMemberName("PropertyName");
                    userXamlType.AddMemberName("TargetObject");
                    userXamlType.AddMemberName("Value");
                    xamlType=userXamlType;
                } 
            break;

            case 37:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 38:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 39:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 40:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 41:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 42:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 43:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    userXamlType.Activator = Activate_43_WindowsProgressRing;
                    userXamlType.StaticInitializer = StaticInitializer_43_WindowsProgressRing;
                    userXamlType.AddMemberName("Body");
                    userXamlType.AddMemberName("Speed");
                    userXamlType.AddMemberName("Items");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 44:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 45:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 46:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    userXamlType.StaticInitializer = StaticInitializer_46_Duration;
                    userXamlType.SetIsReturnTypeStub();
                    xamlType=userXamlType;
                } 
            break;

            case 47:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 48:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    userXamlType.Activator = Activate_48_ProgressRing;
                    userXamlType.StaticInitializer = StaticInitializer_48_ProgressRing;
                    userXamlType.AddMemberName("IsActive");
                    userXamlType.AddMemberName("IsIndeterminate");
                    userXamlType.AddMemberName("Maximum");
                    userXamlType.AddMemberName("Minimum");
                    userXamlType.AddMemberName("TemplateSettings");
                    userXamlType.AddMemberName("Value");
                    xamlType=userXamlType;
                } 
            break;

            case 49:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userXamlType.StaticInitializer = StaticInitializer_49_ProgressRingTemplateSettings;
                    userXamlType.SetIsReturnTypeStub();
                    xamlType=userXamlType;
                } 
            break;

            case 50:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 51:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 52:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 53:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 54:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 55:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 56:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 57:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    userXamlType.Activator = Activate_57_HighlightTextBlockControl;
                    userXamlType.StaticInitializer = StaticInitializer_57_HighlightTextBlockControl;
                    userXamlType.AddMemberName("IsMatchCase");
                    userXamlType.AddMemberName("HighlightBackground");
                    userXamlType.AddMemberName("IsHighlight");
                    userXamlType.AddMemberName("Text");
                    userXamlType.AddMemberName("HighlightForegroundColor");
                    userXamlType.AddMemberName("HighlightForeground");
                    userXamlType.AddMemberName("SearchText");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 58:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 59:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 60:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_60_TextToVisibility;
                    userXamlType.StaticInitializer = StaticInitializer_60_TextToVisibility;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 61:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_61_ReversedTextToVisibility;
                    userXamlType.StaticInitializer = StaticInitializer_61_ReversedTextToVisibility;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 62:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 63:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_63_ToggleValueToString;
                    userXamlType.StaticInitializer = StaticInitializer_63_ToggleValueToString;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 64:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 65:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_65_NameToImageSourceConverter;
                    userXamlType.StaticInitializer = StaticInitializer_65_NameToImageSourceConverter;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 66:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_66_ReverseVisibility;
                    userXamlType.StaticInitializer = StaticInitializer_66_ReverseVisibility;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 67:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 68:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    userXamlType.Activator = Activate_68_ConfigWindow;
                    userXamlType.StaticInitializer = StaticInitializer_68_ConfigWindow;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 69:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 70:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    userXamlType.StaticInitializer = StaticInitializer_70_SettingsWindow;
                    userXamlType.AddMemberName("MainPageView");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 71:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userXamlType.Activator = Activate_71_MainPage;
                    userXamlType.StaticInitializer = StaticInitializer_71_MainPage;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 72:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 73:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 74:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 75:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_75_ConstraintMessageBox;
                    userXamlType.StaticInitializer = StaticInitializer_75_ConstraintMessageBox;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 76:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_76_LockToggleControl;
                    userXamlType.StaticInitializer = StaticInitializer_76_LockToggleControl;
                    userXamlType.AddMemberName("IsLocked");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 77:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_77_MacroTextBlock;
                    userXamlType.StaticInitializer = StaticInitializer_77_MacroTextBlock;
                    userXamlType.AddMemberName("InnerText");
                    userXamlType.AddMemberName("MacroText");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 78:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_78_MessageTextBlock;
                    userXamlType.StaticInitializer = StaticInitializer_78_MessageTextBlock;
                    userXamlType.AddMemberName("InnerText");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 79:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                    userXamlType.Activator = Activate_79_MoreOptiontDataTemplateSelector;
                    userXamlType.StaticInitializer = StaticInitializer_79_MoreOptiontDataTemplateSelector;
                    userXamlType.AddMemberName("SimpleComboTemplate");
                    userXamlType.AddMemberName("SimpleSwitchTemplate");
                    userXamlType.AddMemberName("SimpleNumericTemplate");
                    userXamlType.AddMemberName("ImageRadioTemplate");
                    userXamlType.AddMemberName("ScalingTemplate");
                    userXamlType.AddMemberName("JobSecureModeTemplate");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 80:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 81:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 82:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_82_JobSecureModeControl;
                    userXamlType.StaticInitializer = StaticInitializer_82_JobSecureModeControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 83:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_83_ScalingControl;
                    userXamlType.StaticInitializer = StaticInitializer_83_ScalingControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 84:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_84_SimpleNumericControl;
                    userXamlType.StaticInitializer = StaticInitializer_84_SimpleNumericControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 85:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_85_ImageRadioControl;
                    userXamlType.StaticInitializer = StaticInitializer_85_ImageRadioControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 86:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_86_SimpleSwitchControl;
                    userXamlType.StaticInitializer = StaticInitializer_86_SimpleSwitchControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 87:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_87_SimpleComboControl;
                    userXamlType.StaticInitializer = StaticInitializer_87_SimpleComboControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 88:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Panel"));
                    userXamlType.Activator = Activate_88_DockPanel;
                    userXamlType.StaticInitializer = StaticInitializer_88_DockPanel;
                    userXamlType.AddMemberName("LastChildFill");
                    userXamlType.AddMemberName("Padding");
                    userXamlType.AddMemberName("HorizontalSpacing");
                    userXamlType.AddMemberName("VerticalSpacing");
                    userXamlType.AddMemberName("Dock");
                    xamlType=userXamlType;
                } 
            break;

            case 89:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 90:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                    userXamlType.StaticInitializer = StaticInitializer_90_Dock;
                    userXamlType.AddEnumValue("Left", CommunityToolkit.WinUI.Controls.Dock.Left);
                    userXamlType.AddEnumValue("Top", CommunityToolkit.WinUI.Controls.Dock.Top);
                    userXamlType.AddEnumValue("Right", CommunityToolkit.WinUI.Controls.Dock.Right);
                    userXamlType.AddEnumValue("Bottom", CommunityToolkit.WinUI.Controls.Dock.Bottom);
                    xamlType=userXamlType;
                } 
            break;

            case 91:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 92:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_92_MoreOptionControl;
                    userXamlType.StaticInitializer = StaticInitializer_92_MoreOptionControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 93:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_93_NumericUpDownControl;
                    userXamlType.StaticInitializer = StaticInitializer_93_NumericUpDownControl;
                    userXamlType.AddMemberName("ErrorMessage");
                    userXamlType.AddMemberName("Format");
                    userXamlType.AddMemberName("InputValue");
                    userXamlType.AddMemberName("AutomationID");
                    userXamlType.AddMemberName("IsValid");
                    userXamlType.AddMemberName("IsDecimal");
                    userXamlType.AddMemberName("MaxLength");
                    userXamlType.AddMemberName("MaxVal");
                    userXamlType.AddMemberName("MaxValue");
                    userXamlType.AddMemberName("MinVal");
                    userXamlType.AddMemberName("MinValue");
                    userXamlType.AddMemberName("Tick");
                    userXamlType.AddMemberName("IsPopupItem");
                    userXamlType.AddMemberName("UIMinWidth");
                    userXamlType.AddMemberName("UIHorizontalAlignment");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 94:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 95:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_95_WarningMessageBox;
                    userXamlType.StaticInitializer = StaticInitializer_95_WarningMessageBox;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 96:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_96_ActivatePdfPasstroughControl;
                    userXamlType.StaticInitializer = StaticInitializer_96_ActivatePdfPasstroughControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 97:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_97_BorderlessKeepScaleControl;
                    userXamlType.StaticInitializer = StaticInitializer_97_BorderlessKeepScaleControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 98:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 99:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ListView"));
                    userXamlType.Activator = Activate_99_CheckBoxListView;
                    userXamlType.StaticInitializer = StaticInitializer_99_CheckBoxListView;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 100:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 101:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_101_CheckBoxListView;
                    userXamlType.StaticInitializer = StaticInitializer_101_CheckBoxListView;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 102:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_102_DefaultSwitchControl;
                    userXamlType.StaticInitializer = StaticInitializer_102_DefaultSwitchControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 103:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_103_FamilyFilteringControl;
                    userXamlType.StaticInitializer = StaticInitializer_103_FamilyFilteringControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 104:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_104_BooleanToChevronGlyphConverter;
                    userXamlType.StaticInitializer = StaticInitializer_104_BooleanToChevronGlyphConverter;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 105:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_105_GroupNameControl;
                    userXamlType.StaticInitializer = StaticInitializer_105_GroupNameControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 106:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Grid"));
                    userXamlType.Activator = Activate_106_UniformGrid;
                    userXamlType.StaticInitializer = StaticInitializer_106_UniformGrid;
                    userXamlType.AddMemberName("Rows");
                    userXamlType.AddMemberName("Columns");
                    userXamlType.AddMemberName("FirstColumn");
                    userXamlType.AddMemberName("Orientation");
                    userXamlType.AddMemberName("AutoLayout");
                    xamlType=userXamlType;
                } 
            break;

            case 107:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 108:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                    userXamlType.SetBoxedType(GetXamlTypeByName("Boolean"));
                    userXamlType.BoxInstance = userXamlType.BoxType<bool>;
                    userXamlType.StaticInitializer = StaticInitializer_108_Nullable;
                    userXamlType.SetIsReturnTypeStub();
                    xamlType=userXamlType;
                } 
            break;

            case 109:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_109_DoubleToString;
                    userXamlType.StaticInitializer = StaticInitializer_109_DoubleToString;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 110:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_110_SizeToRangeString;
                    userXamlType.StaticInitializer = StaticInitializer_110_SizeToRangeString;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 111:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_111_StringToMultiTypeWrapper;
                    userXamlType.StaticInitializer = StaticInitializer_111_StringToMultiTypeWrapper;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 112:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ComboBox"));
                    userXamlType.Activator = Activate_112_CustomComboBox;
                    userXamlType.StaticInitializer = StaticInitializer_112_CustomComboBox;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 113:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                    userXamlType.Activator = Activate_113_GeneralPickOneControlTemplateSelecter;
                    userXamlType.StaticInitializer = StaticInitializer_113_GeneralPickOneControlTemplateSelecter;
                    userXamlType.AddMemberName("NormalTemplate");
                    userXamlType.AddMemberName("HasMoreOptionTemplate");
                    userXamlType.AddMemberName("ItemAddableTemplate");
                    userXamlType.AddMemberName("HasMoreOptionItemAddableTemplate");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 114:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_114_SimpleTextBoxControl;
                    userXamlType.StaticInitializer = StaticInitializer_114_SimpleTextBoxControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 115:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                    userXamlType.Activator = Activate_115_DummyButton;
                    userXamlType.StaticInitializer = StaticInitializer_115_DummyButton;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 116:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_116_DeviceTab;
                    userXamlType.StaticInitializer = StaticInitializer_116_DeviceTab;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 117:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_117_GeneralPickOneControl;
                    userXamlType.StaticInitializer = StaticInitializer_117_GeneralPickOneControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 118:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_118_PresetControl;
                    userXamlType.StaticInitializer = StaticInitializer_118_PresetControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 119:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_119_BooleanToGridLength;
                    userXamlType.StaticInitializer = StaticInitializer_119_BooleanToGridLength;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 120:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_120_RenderingEngineControl;
                    userXamlType.StaticInitializer = StaticInitializer_120_RenderingEngineControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 121:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_121_ScalingResizeControl;
                    userXamlType.StaticInitializer = StaticInitializer_121_ScalingResizeControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 122:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_122_ShowDefaultValueControl;
                    userXamlType.StaticInitializer = StaticInitializer_122_ShowDefaultValueControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 123:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                    userXamlType.Activator = Activate_123_FeatureListDataTemplateSelector;
                    userXamlType.StaticInitializer = StaticInitializer_123_FeatureListDataTemplateSelector;
                    userXamlType.AddMemberName("GroupNameTemplate");
                    userXamlType.AddMemberName("SimpleComboTemplate");
                    userXamlType.AddMemberName("SimpleSwitchTemplate");
                    userXamlType.AddMemberName("SimpleNumericTemplate");
                    userXamlType.AddMemberName("ImageRadioTemplate");
                    userXamlType.AddMemberName("JobSecureModeTemplate");
                    userXamlType.AddMemberName("SimpleTextBoxTemplate");
                    userXamlType.AddMemberName("ScalingTemplate");
                    userXamlType.AddMemberName("ActivatePdfPasstroughTemplate");
                    userXamlType.AddMemberName("RenderingEngineTemplate");
                    userXamlType.AddMemberName("FamilyFilteringTemplate");
                    userXamlType.AddMemberName("JobStorageDeleteTemplate");
                    userXamlType.AddMemberName("BorderlessKeepScaleTemplate");
                    userXamlType.AddMemberName("MirrorTemplate");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 124:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_124_FeatureListControl;
                    userXamlType.StaticInitializer = StaticInitializer_124_FeatureListControl;
                    userXamlType.AddMemberName("ItemsMargin");
                    userXamlType.AddMemberName("SelectedGroup");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 125:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_125_PresetPopup;
                    userXamlType.StaticInitializer = StaticInitializer_125_PresetPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 126:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_126_PointConverter;
                    userXamlType.StaticInitializer = StaticInitializer_126_PointConverter;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 127:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_127_PathGeometryToRectGeometry;
                    userXamlType.StaticInitializer = StaticInitializer_127_PathGeometryToRectGeometry;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 128:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_128_StringToVisibility;
                    userXamlType.StaticInitializer = StaticInitializer_128_StringToVisibility;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 129:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_129_SizeConverter;
                    userXamlType.StaticInitializer = StaticInitializer_129_SizeConverter;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 130:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_130_PositionConverter;
                    userXamlType.StaticInitializer = StaticInitializer_130_PositionConverter;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 131:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                    userXamlType.Activator = Activate_131_ImageTemplateSelector;
                    userXamlType.StaticInitializer = StaticInitializer_131_ImageTemplateSelector;
                    userXamlType.AddMemberName("PortraitColorPageImagesContentPresenterDataTemplate");
                    userXamlType.AddMemberName("PortraitGrayscalePageImagesContentPresenterDataTemplate");
                    userXamlType.AddMemberName("PortraitMonochromePageImagesContentPresenterDataTemplate");
                    userXamlType.AddMemberName("LandscapeColorPageImagesContentPresenterDataTemplate");
                    userXamlType.AddMemberName("LandscapeGrayscalePageImagesContentPresenterDataTemplate");
                    userXamlType.AddMemberName("LandscapeMonochromePageImagesContentPresenterDataTemplate");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 132:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.WinUI.Media.XamlCompositionEffectBrushBase"));
                    userXamlType.Activator = Activate_132_TilesBrush;
                    userXamlType.StaticInitializer = StaticInitializer_132_TilesBrush;
                    userXamlType.AddMemberName("TextureUri");
                    userXamlType.AddMemberName("DpiMode");
                    xamlType=userXamlType;
                } 
            break;

            case 133:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Media.XamlCompositionBrushBase"));
                    userXamlType.StaticInitializer = StaticInitializer_133_XamlCompositionEffectBrushBase;
                    userXamlType.AddMemberName("IsEnabled");
                    xamlType=userXamlType;
                } 
            break;

            case 134:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 135:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.StaticInitializer = StaticInitializer_135_Uri;
                    userXamlType.SetIsReturnTypeStub();
                    xamlType=userXamlType;
                } 
            break;

            case 136:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                    userXamlType.StaticInitializer = StaticInitializer_136_DpiMode;
                    userXamlType.AddEnumValue("UseSourceDpi", CommunityToolkit.WinUI.Media.DpiMode.UseSourceDpi);
                    userXamlType.AddEnumValue("Default96Dpi", CommunityToolkit.WinUI.Media.DpiMode.Default96Dpi);
                    userXamlType.AddEnumValue("DisplayDpi", CommunityToolkit.WinUI.Media.DpiMode.DisplayDpi);
                    userXamlType.AddEnumValue("DisplayDpiWith96AsLowerBound", CommunityToolkit.WinUI.Media.DpiMode.DisplayDpiWith96AsLowerBound);
                    xamlType=userXamlType;
                } 
            break;

            case 137:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 138:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    userXamlType.Activator = Activate_138_LayoutTransformControl;
                    userXamlType.StaticInitializer = StaticInitializer_138_LayoutTransformControl;
                    userXamlType.SetContentPropertyName("CommunityToolkit.WinUI.Controls.LayoutTransformControl.Child");
                    userXamlType.AddMemberName("Child");
                    userXamlType.AddMemberName("Transform");
                    xamlType=userXamlType;
                } 
            break;

            case 139:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 140:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_140_PreviewControl;
                    userXamlType.StaticInitializer = StaticInitializer_140_PreviewControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 141:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                    userXamlType.Activator = Activate_141_FeatureListConfigControlDataTemplateSelector;
                    userXamlType.StaticInitializer = StaticInitializer_141_FeatureListConfigControlDataTemplateSelector;
                    userXamlType.AddMemberName("GroupNameTemplate");
                    userXamlType.AddMemberName("SimpleControlTemplate");
                    userXamlType.AddMemberName("JobSecureModeControlTemplate");
                    userXamlType.AddMemberName("ScalingControlTemplate");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 142:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_142_ScalingControl;
                    userXamlType.StaticInitializer = StaticInitializer_142_ScalingControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 143:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_143_JobSecureModeConfigControl;
                    userXamlType.StaticInitializer = StaticInitializer_143_JobSecureModeConfigControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 144:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_144_SimpleConfigControl;
                    userXamlType.StaticInitializer = StaticInitializer_144_SimpleConfigControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 145:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_145_FeatureListControl;
                    userXamlType.StaticInitializer = StaticInitializer_145_FeatureListControl;
                    userXamlType.AddMemberName("ItemsMargin");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 146:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_146_PresetPopupControl;
                    userXamlType.StaticInitializer = StaticInitializer_146_PresetPopupControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 147:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                    userXamlType.Activator = Activate_147_SimpleConfigControlDataTemplateSelector;
                    userXamlType.StaticInitializer = StaticInitializer_147_SimpleConfigControlDataTemplateSelector;
                    userXamlType.AddMemberName("SimpleComboTemplate");
                    userXamlType.AddMemberName("SimpleSwitchTemplate");
                    userXamlType.AddMemberName("SimpleNumericTemplate");
                    userXamlType.AddMemberName("ImageRadioTemplate");
                    userXamlType.AddMemberName("SimpleTextBoxTemplate");
                    userXamlType.AddMemberName("ActivatePdfPasstroughTemplate");
                    userXamlType.AddMemberName("RenderingEngineTemplate");
                    userXamlType.AddMemberName("FamilyFilteringTemplate");
                    userXamlType.AddMemberName("JobStorageDeleteTemplate");
                    userXamlType.AddMemberName("BorderlessKeepScaleTemplate");
                    userXamlType.AddMemberName("MirrorTemplate");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 148:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_148_SummaryControl;
                    userXamlType.StaticInitializer = StaticInitializer_148_SummaryControl;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 149:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_149_FeaturePopup;
                    userXamlType.StaticInitializer = StaticInitializer_149_FeaturePopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 150:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    userXamlType.StaticInitializer = StaticInitializer_150_ElevationAdvertisingWindow;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 151:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_151_FeaturePopupWindowButton;
                    userXamlType.StaticInitializer = StaticInitializer_151_FeaturePopupWindowButton;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 152:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                    userXamlType.Activator = Activate_152_PopupDataTemplateSelector;
                    userXamlType.StaticInitializer = StaticInitializer_152_PopupDataTemplateSelector;
                    userXamlType.AddMemberName("AboutPopup");
                    userXamlType.AddMemberName("CustomPaperSizePopup");
                    userXamlType.AddMemberName("AdditionalPackageNeededPopup");
                    userXamlType.AddMemberName("CancelInstallationPopup");
                    userXamlType.AddMemberName("PresetPopupCreate");
                    userXamlType.AddMemberName("PresetPopupMessage");
                    userXamlType.AddMemberName("AboutHPClickPopup");
                    userXamlType.AddMemberName("DisablePreviewPopup");
                    userXamlType.AddMemberName("XPSPreviewPagesWarning");
                    userXamlType.AddMemberName("FWVersionWarningPopup");
                    userXamlType.AddMemberName("ColorAdjustmentsPopup");
                    userXamlType.AddMemberName("RenderingEngineInfoPopup");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 153:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_153_RenderingEngineInfoPopup;
                    userXamlType.StaticInitializer = StaticInitializer_153_RenderingEngineInfoPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 154:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_154_ColorAdjustmentsPopup;
                    userXamlType.StaticInitializer = StaticInitializer_154_ColorAdjustmentsPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 155:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_155_FWVersionWarningPopup;
                    userXamlType.StaticInitializer = StaticInitializer_155_FWVersionWarningPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 156:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_156_XpsPreviewPagesWarningPopup;
                    userXamlType.StaticInitializer = StaticInitializer_156_XpsPreviewPagesWarningPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 157:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_157_DisablePreviewPopup;
                    userXamlType.StaticInitializer = StaticInitializer_157_DisablePreviewPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 158:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_158_AboutHPClickPopup;
                    userXamlType.StaticInitializer = StaticInitializer_158_AboutHPClickPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 159:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_159_MessagePopup;
                    userXamlType.StaticInitializer = StaticInitializer_159_MessagePopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 160:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_160_PresetPopupCreatePreset;
                    userXamlType.StaticInitializer = StaticInitializer_160_PresetPopupCreatePreset;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 161:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_161_CancelInstallationPopup;
                    userXamlType.StaticInitializer = StaticInitializer_161_CancelInstallationPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 162:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_162_AdditionalPackageNeededPopup;
                    userXamlType.StaticInitializer = StaticInitializer_162_AdditionalPackageNeededPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 163:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_163_CustomPaperSizePopup;
                    userXamlType.StaticInitializer = StaticInitializer_163_CustomPaperSizePopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 164:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_164_AboutPopup;
                    userXamlType.StaticInitializer = StaticInitializer_164_AboutPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 165:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_165_DateTimeToString;
                    userXamlType.StaticInitializer = StaticInitializer_165_DateTimeToString;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 166:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_166_IntToString;
                    userXamlType.StaticInitializer = StaticInitializer_166_IntToString;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 167:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                    userXamlType.Activator = Activate_167_UnitConverter;
                    userXamlType.StaticInitializer = StaticInitializer_167_UnitConverter;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 168:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_168_PresetPopupMessage;
                    userXamlType.StaticInitializer = StaticInitializer_168_PresetPopupMessage;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 169:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_169_PresetPopupUpdate;
                    userXamlType.StaticInitializer = StaticInitializer_169_PresetPopupUpdate;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 170:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.RangeBase"));
                    userXamlType.Activator = Activate_170_ProgressBar;
                    userXamlType.StaticInitializer = StaticInitializer_170_ProgressBar;
                    userXamlType.AddMemberName("IsIndeterminate");
                    userXamlType.AddMemberName("ShowError");
                    userXamlType.AddMemberName("ShowPaused");
                    userXamlType.AddMemberName("TemplateSettings");
                    xamlType=userXamlType;
                } 
            break;

            case 171:
                {
                    xamlType = new XamlSystemBaseType(typeName, userType);
                } 
            break;

            case 172:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userXamlType.StaticInitializer = StaticInitializer_172_ProgressBarTemplateSettings;
                    userXamlType.SetIsReturnTypeStub();
                    xamlType=userXamlType;
                } 
            break;

            case 173:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    userXamlType.Activator = Activate_173_RefreshPopup;
                    userXamlType.StaticInitializer = StaticInitializer_173_RefreshPopup;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 174:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    userXamlType.StaticInitializer = StaticInitializer_174_FWVersionWarning;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 175:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userXamlType.Activator = Activate_175_QueueSelection;
                    userXamlType.StaticInitializer = StaticInitializer_175_QueueSelection;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 176:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    userXamlType.Activator = Activate_176_VirtualPrinterMainPage;
                    userXamlType.StaticInitializer = StaticInitializer_176_VirtualPrinterMainPage;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 177:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    userXamlType.StaticInitializer = StaticInitializer_177_XpsPreviewPagesWarning;
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 178:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    userXamlType.StaticInitializer = StaticInitializer_178_VirtualPrinterSettingsWindow;
                    userXamlType.AddMemberName("MainPageView");
                    userXamlType.SetIsLocalType();
                    xamlType=userXamlType;
                } 
            break;

            case 179:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    userXamlType.Activator = Activate_179_TreeViewNode;
                    userXamlType.StaticInitializer = StaticInitializer_179_TreeViewNode;
                    userXamlType.AddMemberName("Children");
                    userXamlType.AddMemberName("Content");
                    userXamlType.AddMemberName("Depth");
                    userXamlType.AddMemberName("HasChildren");
                    userXamlType.AddMemberName("HasUnrealizedChildren");
                    userXamlType.AddMemberName("IsExpanded");
                    userXamlType.AddMemberName("Parent");
                    userXamlType.SetIsBindable();
                    xamlType=userXamlType;
                } 
            break;

            case 180:
                {
                    XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                    userXamlType.StaticInitializer = StaticInitializer_180_IList;
                    userXamlType.SetIsReturnTypeStub();
                    userXamlType.CollectionAdd = VectorAdd_180_IList;
                    xamlType=userXamlType;
                } 
            break;

            }
            return xamlType;
        }
    }
}
