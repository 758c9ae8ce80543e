/*
 * Slides an options panel in and out: a non-null DataContext opens it, and either a button or a
 * press outside the panel area closes it. Opening hooks the main page's PointerPressed event to
 * the outside-click handler and closing unhooks it, so the two calls must stay paired. The
 * IsMoreOptionScreenVisible flag stops repeated DataContext changes from reopening the panel while
 * it is already open. The motion is built in code from several storyboards started at the same
 * moment, whose BeginTime offsets chain the panel's width through three steps toward or away from
 * 455 pixels, alongside opacity fades.
 */
using Microsoft.UI;
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Hosting;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Animation;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Numerics;
using WinRT;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public sealed partial class MoreOptionControl : UserControl
    {
        /// <summary>
        /// This is true between an open and the next close, and a DataContext change opens the
        /// panel only while it is false.
        /// </summary>
        bool IsMoreOptionScreenVisible = false;
        public MoreOptionControl()
        {
            this.InitializeComponent();
            this.DataContextChanged += (sender, e) =>
            {
                // A change to null never opens the panel, and a change while it is open is
                // ignored, so this path cannot make Show subscribe the pointer handler twice.
                if (this.DataContext != null && IsMoreOptionScreenVisible == false)
                {
                    this.Show();
                    IsMoreOptionScreenVisible = true;
                }
            };
            this.Loaded += MoreOptionControl_Loaded;
        }

        /// <summary>
        /// Attaches a half-transparent black drop shadow to a sprite placed in ShadowHost; the
        /// sprite takes ui_ShadowArea's size as measured at load, so later resizing leaves it
        /// unchanged.
        /// </summary>
        private void MoreOptionControl_Loaded(object sender, RoutedEventArgs e)
        {
            var comp = ElementCompositionPreview.GetElementVisual(this).Compositor;
            var shadow = comp.CreateDropShadow();
            shadow.Color = Microsoft.UI.Colors.Black;
            shadow.BlurRadius = 10f;
            shadow.Opacity = 0.5f; // 半透明
            var sprite = comp.CreateSpriteVisual();
            sprite.Size = new Vector2((float)ui_ShadowArea.ActualWidth, (float)ui_ShadowArea.ActualHeight);
            sprite.Shadow = shadow; // 把阴影挂到 SpriteVisual 上
            ElementCompositionPreview.SetElementChildVisual(ShadowHost, sprite);
        }

        /// <summary>
        /// Runs for presses anywhere on the main page while the panel is open, with the position
        /// taken relative to this control.
        /// </summary>
        private void MainWindow_MouseDown(object sender, PointerRoutedEventArgs e)
        {
            var point = e.GetCurrentPoint(this);
            var mouseX = point.Position.X;
            var mouseY = point.Position.Y;
            // Closes when the press lies left of ui_ShadowArea's Width, right of ui_Control's
            // rendered width, above the top, or below ui_MoreOptionArea's rendered height; for
            // example, with a Width of 20, a press at x = 10 closes the panel.
            if (mouseX < ui_ShadowArea.Width || mouseX > ui_Control.RenderSize.Width || mouseY < 0 || mouseY > ui_MoreOptionArea.RenderSize.Height)
            {
                this.Hide();
                IsMoreOptionScreenVisible = false;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            // Clearing the flag here lets the next DataContext change open the panel again;
            // closing by an outside click clears the flag as well.
            IsMoreOptionScreenVisible = false;
        }

        private void Hide()
        {
            (Helpers.ApplicationHelper.CurrentWindow.Content as Frame).Content.As<Microsoft.UI.Xaml.Controls.UserControl>().Content.As<MainPage>().PointerPressed -= MainWindow_MouseDown;
            int totalWidth = 455;
            var storyboard = new Storyboard() { Duration = new Duration(TimeSpan.FromMilliseconds(350)) };
            // The panel narrows from 455 to 364 in the first 50 ms.
            var doubleAnimation30 = new DoubleAnimation() { Duration = new Duration(TimeSpan.FromMilliseconds(50)), From = totalWidth, To = totalWidth * 0.8 };
            Storyboard.SetTarget(doubleAnimation30, ui_MorePanel);
            Storyboard.SetTargetProperty(doubleAnimation30, "Width");
            storyboard.Children.Add(doubleAnimation30);
            storyboard.Begin();
            var storyboard5 = new Storyboard() { Duration = new Duration(TimeSpan.FromMilliseconds(380)) };
            // It then narrows from 364 to 91 between 50 and 150 ms and holds that value; because
            // all storyboards begin together, their BeginTime offsets line up.
            var doubleAnimation30_2 = new DoubleAnimation() { BeginTime = TimeSpan.FromMilliseconds(50.0), Duration = new Duration(TimeSpan.FromMilliseconds(100)), FillBehavior = FillBehavior.HoldEnd, From = totalWidth * 0.8, To = totalWidth * 0.2 };
            Storyboard.SetTarget(doubleAnimation30_2, ui_MorePanel);
            Storyboard.SetTargetProperty(doubleAnimation30_2, "Width");
            storyboard5.Children.Add(doubleAnimation30_2);
            storyboard5.Begin();
            var storyboard6 = new Storyboard() { Duration = new Duration(TimeSpan.FromMilliseconds(380)) };
            // In the last step the width goes from 91 to 0 between 150 and 200 ms.
            var doubleAnimation30_3 = new DoubleAnimation() { BeginTime = TimeSpan.FromMilliseconds(150.0), Duration = new Duration(TimeSpan.FromMilliseconds(50)), FillBehavior = FillBehavior.HoldEnd, From = totalWidth * 0.2, To = 0.0 };
            Storyboard.SetTarget(doubleAnimation30_3, ui_MorePanel);
            Storyboard.SetTargetProperty(doubleAnimation30_3, "Width");
            storyboard6.Children.Add(doubleAnimation30_3);
            // The panel fades from 0.5 to 0 over the first 200 ms.
            var doubleAnimation30_4 = new DoubleAnimation() { Duration = new Duration(TimeSpan.FromMilliseconds(200)), From = 0.5, To = 0.0 };
            Storyboard.SetTarget(doubleAnimation30_4, ui_MorePanel);
            Storyboard.SetTargetProperty(doubleAnimation30_4, "Opacity");
            storyboard6.Children.Add(doubleAnimation30_4);
            // The control itself fades from 1 to 0 between 250 and 350 ms, then at 350 ms jumps to
            // zero width and holds it.
            var doubleAnimation30_5 = new DoubleAnimation() { BeginTime = TimeSpan.FromMilliseconds(350.0), Duration = new Duration(TimeSpan.FromMilliseconds(0)), FillBehavior = FillBehavior.HoldEnd, From = totalWidth, To = 0.0 };
            Storyboard.SetTarget(doubleAnimation30_5, this);
            Storyboard.SetTargetProperty(doubleAnimation30_5, "Width");
            storyboard6.Children.Add(doubleAnimation30_5);
            var doubleAnimation30_6 = new DoubleAnimation() { BeginTime = TimeSpan.FromMilliseconds(250.0), Duration = new Duration(TimeSpan.FromMilliseconds(100)), From = 1, To = 0.0 };
            Storyboard.SetTarget(doubleAnimation30_6, this);
            Storyboard.SetTargetProperty(doubleAnimation30_6, "Opacity");
            storyboard6.Children.Add(doubleAnimation30_6);
            storyboard6.Begin();
        }

        private void Show()
        {
            (Helpers.ApplicationHelper.CurrentWindow.Content as Frame).Content.As<Microsoft.UI.Xaml.Controls.UserControl>().Content.As<MainPage>().PointerPressed += MainWindow_MouseDown;
            int totalWidth = 455;
            var storyboard10 = new Storyboard() { Duration = new Duration(TimeSpan.FromMilliseconds(380)) };
            // Sets the panel's width to 0 at once, so the widening always starts from closed.
            var doubleAnimation30_7 = new DoubleAnimation() { Duration = new Duration(TimeSpan.FromMilliseconds(0)), From = 0, To = 0.0 };
            Storyboard.SetTarget(doubleAnimation30_7, ui_MorePanel);
            Storyboard.SetTargetProperty(doubleAnimation30_7, "Width");
            storyboard10.Children.Add(doubleAnimation30_7);
            storyboard10.Begin();
            var storyboard = new Storyboard();
            // The panel widens from 0 to 91 between 140 and 230 ms, from 91 to 364 between 230 and
            // 330 ms, and from 364 to 455 between 330 and 380 ms.
            var doubleAnimation30 = new DoubleAnimation() { BeginTime = TimeSpan.FromMilliseconds(140.0), Duration = new Duration(TimeSpan.FromMilliseconds(90)), From = 0, To = totalWidth * 0.2 };
            Storyboard.SetTarget(doubleAnimation30, ui_MorePanel);
            Storyboard.SetTargetProperty(doubleAnimation30, "Width");
            storyboard.Children.Add(doubleAnimation30);
            storyboard.Begin();
            var storyboard5 = new Storyboard();
            var doubleAnimation30_2 = new DoubleAnimation() { BeginTime = TimeSpan.FromMilliseconds(230.0), Duration = new Duration(TimeSpan.FromMilliseconds(100)), FillBehavior = FillBehavior.HoldEnd, From = totalWidth * 0.2, To = totalWidth * 0.8 };
            Storyboard.SetTarget(doubleAnimation30_2, ui_MorePanel);
            Storyboard.SetTargetProperty(doubleAnimation30_2, "Width");
            storyboard5.Children.Add(doubleAnimation30_2);
            storyboard5.Begin();
            var storyboard6 = new Storyboard();
            var doubleAnimation30_3 = new DoubleAnimation() { BeginTime = TimeSpan.FromMilliseconds(330.0), Duration = new Duration(TimeSpan.FromMilliseconds(50)), FillBehavior = FillBehavior.HoldEnd, From = totalWidth * 0.8, To = totalWidth };
            Storyboard.SetTarget(doubleAnimation30_3, ui_MorePanel);
            Storyboard.SetTargetProperty(doubleAnimation30_3, "Width");
            storyboard6.Children.Add(doubleAnimation30_3);
            // The panel fades in from 0 to 1 between 130 and 310 ms, overlapping the width steps.
            var doubleAnimation30_4 = new DoubleAnimation() { BeginTime = TimeSpan.FromMilliseconds(130.0), Duration = new Duration(TimeSpan.FromMilliseconds(180)), From = 0.0, To = 1 };
            Storyboard.SetTarget(doubleAnimation30_4, ui_MorePanel);
            Storyboard.SetTargetProperty(doubleAnimation30_4, "Opacity");
            storyboard6.Children.Add(doubleAnimation30_4);
            // The control gets its full 455 width at once and fades in over the first 130 ms, so
            // it is visible before the panel starts widening at 140 ms.
            var doubleAnimation30_5 = new DoubleAnimation() { Duration = new Duration(TimeSpan.FromMilliseconds(0)), FillBehavior = FillBehavior.HoldEnd, From = 0.0, To = totalWidth };
            Storyboard.SetTarget(doubleAnimation30_5, this);
            Storyboard.SetTargetProperty(doubleAnimation30_5, "Width");
            storyboard6.Children.Add(doubleAnimation30_5);
            var doubleAnimation30_6 = new DoubleAnimation() { Duration = new Duration(TimeSpan.FromMilliseconds(130)), From = 0.0, To = 1 };
            Storyboard.SetTarget(doubleAnimation30_6, this);
            Storyboard.SetTargetProperty(doubleAnimation30_6, "Opacity");
            storyboard6.Children.Add(doubleAnimation30_6);
            storyboard6.Begin();
        }
        private void Ui_Control_Loaded(object sender, RoutedEventArgs e)
        {
            // Does nothing unless the application implements IApp and its current window is a
            // SettingsWindow.
            if (Application.Current is IApp app)
            {
                if (app.CurrentWindowWrapper.CurrentWindow is SettingsWindow settingsWindow)
                {
                    _ = ((Microsoft.UI.Xaml.Controls.UserControl)settingsWindow.MainPageView.FindName("ui_FeatureList")).Content;
                }
            }
        }
    }
}
