/*
 * Scrolls the PDF passthrough info display into view when the view model reports that its warning
 * message has become visible, and handles clicks on the constraint icon and the constraint message
 * box. Once the DataContext is the passthrough view model, the control listens to its property
 * changes. Each time the warning visibility turns true, it attaches a one-shot viewport handler
 * that scrolls the display and then detaches itself. Both constraint clicks first focus the
 * message box through the shared helper. If the view model is a switch component, the box click
 * clears the part's visibility flag and the icon click scrolls to the box named by the part.
 */
#nullable enable

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using System.ComponentModel;
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.DCALib.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl
{
    public sealed partial class ActivatePdfPasstroughControl : UserControl
    {
        public ActivatePdfPasstroughControl()
        {
            this.InitializeComponent();
            // Subscribing in the constructor means every DataContext assignment reaches the
            // handler, including ones made after the control is created.
            this.DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(FrameworkElement sender, DataContextChangedEventArgs args)
        {
            // Only a passthrough view model is hooked up; any other DataContext, including null,
            // is ignored.
            if (args.NewValue is IActivatePdfPasstroughComponentVM vm)
            {
                vm.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IActivatePdfPasstroughComponentVM.PdfPassthroughWarningMessageVisible))
            {
                // Only a change to true attaches the viewport handler; a change back to false does
                // nothing here.
                if (sender is IActivatePdfPasstroughComponentVM vm && vm.PdfPassthroughWarningMessageVisible)
                {
                    // Scrolling is deferred to EffectiveViewportChanged because the display has
                    // only just become visible, so its position is not settled yet.
                    SSCPdfPassthroughInfoDisplay.EffectiveViewportChanged += OnInfoDisplayViewportChanged;
                }
            }
        }

        /// <summary>
        /// The sender is the info display itself, so it is the element that asks its scrolling
        /// ancestors to bring it into view.
        /// </summary>
        private void OnInfoDisplayViewportChanged(FrameworkElement sender, EffectiveViewportChangedEventArgs args)
        {
            // 一次性：僅執行一次（在首次 EffectiveViewport 算好時），動畫對齊效果才穩定
            sender.EffectiveViewportChanged -= OnInfoDisplayViewportChanged;

            sender.StartBringIntoView(new BringIntoViewOptions
            {
                AnimationDesired = true,
                VerticalAlignmentRatio = 1.0,   // 下緣對齊（1.0=底部）
            });
        }

        // 這個是按下constrintMessageBox的icon的事件
        private void ConstraintMessageBox_Click(object sender, RoutedEventArgs e)
        {
            //聚焦 ConstraintMessageBox
            UserControlHelper.FocusConstraintMessageBox(this);
            // ViewModel/Part 層面的關閉
            if (this.DataContext is ISimpleSwitchComponentVM vm)
            {
                // Setting this flag on the part closes the message box, after focus has already
                // been moved to it.
                vm.Part.IsConstraintMessageVisibleChecked = false;
            }
        }

        //這個是點擊constraintIcon的事件實作
        //為了要按下後scrollviewer會回到相對應的control上
        //並focues到這上面
        private void ConstraintIcon_Click(object sender, RoutedEventArgs e)
        {
            //聚焦 ConstraintMessageBox
            UserControlHelper.FocusConstraintMessageBox(this);

            // 開啟 ConstraintMessageBox
            if (this is FrameworkElement element)
            {
                // 只處理單選 ConstraintIcon
                if (this.DataContext is ISimpleSwitchComponentVM vm)
                {
                    // Scrolling is skipped when the part is missing or has no message box name,
                    // because the helper locates the box by that name.
                    if (vm?.Part != null && !string.IsNullOrEmpty(vm.Part.ConstraintMessageBoxName))
                    {
                        // 滾動到對應的 ConstraintMessageBox
                        UserControlHelper.ScrollToConstraintMessageBox(vm.Part.ConstraintMessageBoxName, element);
                    }
                }
            }

        }  
    }
}
