/*
 * Hosts the main page: it turns off the window's minimize, maximize and resize controls, keeps the
 * view model's selected group in step with the feature list's scroll position, and scrolls to
 * features, groups or summary items on request. Every scroll event rebuilds a cached list of group
 * header offsets, and the group whose interval holds the current vertical offset becomes
 * SelectedGroup. NavigateTo and GoBackward share ui_MainGrid's children and the _backFunctions
 * stack, adding one overlay and one handler together and removing them together. If hooking the
 * summary event throws, the page switches to an error view whose message mixes localized text with
 * two hyperlinks.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Shapes;
using RalbeTia;
using PelbeVex;
using PelbeVex.Wrappers;
using System;
using System.Collections.Generic;
using System.Linq;

using PelbeVex.Wrappers.Interfaces;
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.DCALib.View.Controls;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Windowing;

namespace IXVEVO.PSA.V4.DCALib.View
{
    public sealed partial class MainPage : Page, IModalService
    {
        /// <summary>
        /// Set only after the error message inlines have been built; Button_Click exits the
        /// application only while this is true.
        /// </summary>
        private bool _isErrorVisible = false;
        /// <summary>
        /// Pairs of group view model and vertical offset, in item order, measured from the first
        /// group header. A final entry with a null key holds the content height, so the last group
        /// also has an upper bound. Rebuilt on every view change of the feature scroller.
        /// </summary>
        private readonly List<Tuple<object, double>> _groupPosition = new List<Tuple<object, double>>();
        /// <summary>
        /// Holds one handler per overlay pushed by NavigateTo, newest on top. GoBackward pops one
        /// per removed overlay, so its depth is expected to match the number of overlays added
        /// above the base children.
        /// </summary>
        private readonly Stack<BackNavigationEventHandler> _backFunctions = new Stack<BackNavigationEventHandler>();

        public MainPage()
        {
            // Must run first, because the ui_ fields used below are created by the XAML load.
            this.InitializeComponent();

            // Only when the application exposes its window wrapper and that window uses an
            // overlapped presenter are the size controls turned off; any other presenter keeps its
            // defaults.
            if (Microsoft.UI.Xaml.Application.Current is IApp app && app.CurrentWindowWrapper.AppWindow.Presenter is OverlappedPresenter presenter)
            {
                presenter.IsMinimizable = false;
                presenter.IsMaximizable = false;
                presenter.IsResizable = false;
            }
            // Because of this subscription, every scroll of the feature list recomputes which
            // group is selected.
            ui_FeatureList.ui_FeatureScrollViewer.ViewChanged +=  this.Ui_FeatureScrollViewer_ScrollChanged;
            // The summary event can only be hooked once a view model arrives through DataContext,
            // so subscription waits for this event.
            this.DataContextChanged += OnDataContextChanged;
        }

        public void OnPreviewToggled(object sender, RoutedEventArgs e) 
        {
            ui_PreviewControl.PreviewToggled(sender, e);
        }

        /// <summary>
        /// Depth-first search that returns the first descendant of type T whose Name equals
        /// childName, or the first T of any name when childName is null or empty. Descent continues
        /// only through children that are not T, so a T with another name is passed over along with
        /// its subtree. Returns null for a null parent or when nothing matches.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            T childrenDepObj = null;
            for (int i = 0, count = VisualTreeHelper.GetChildrenCount(parent); i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (child is not T)
                {
                    childrenDepObj = FindChild<T>(child, childName);
                    if (childrenDepObj != null)
                    {
                        break;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(childName))
                    {
                        if (child is FrameworkElement childObj && childObj.Name == childName)
                        {
                            childrenDepObj = (T)child;
                            break;
                        }
                    }
                    else
                    {
                        childrenDepObj = (T)child;
                        break;
                    }
                }
            }
            return childrenDepObj;
        }

        /// <summary>
        /// Besides toggling the progress indicator, this closes the preset combo's dropdown on
        /// every call, when a ComboBox of that name is found in ui_Preset's name scope.
        /// </summary>
        public void ShowProgress(bool isVisible)
        {
            ui_Progress.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            if (this.ui_Preset.FindName("ui_Preset_Combo") is ComboBox comboBox)
            {
                comboBox.IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// The first realized group header sets topOffset to the negation of its viewport Y, so
        /// each stored value is relative to that header. Example: the first header at Y -250 gives
        /// topOffset 250, and a later header at Y 150 is stored as 400. Items whose container is
        /// not realized are skipped.
        /// </summary>
        void CacheGroupPositionInScrollview(ItemCollection items)
        {
            _groupPosition.Clear();
            double topOffset = double.NaN;
            foreach (var item in (this.ui_FeatureList.ui_FeatureScrollViewer.Content as ItemsControl).Items)
            {
                if (item is IGroupNameComponentVM groupNameVM
                    && this.ui_FeatureList.uiFeatureContainer.ContainerFromItem(groupNameVM) is FrameworkElement uiContainer)
                {
                    var tv = uiContainer.TransformToVisual(this.ui_FeatureList.ui_FeatureScrollViewer);
                    Windows.Foundation.Point screenCoords = tv.TransformPoint(new Windows.Foundation.Point(0, 0));

                    // NaN means no group header has been seen yet; after the first one the offset
                    // stays fixed for the rest of the loop.
                    topOffset = double.IsNaN(topOffset) ? screenCoords.Y * -1 : topOffset;
                    this._groupPosition.Add(new Tuple<object, double>(groupNameVM, (screenCoords.Y + topOffset)));
                }
            }
            // Sentinel entry that closes the last group's interval at the full content height.
            this._groupPosition.Add(new Tuple<object, double>(null, (this.ui_FeatureList.ui_FeatureScrollViewer.Content as ItemsControl).ActualHeight));    
        }


        private void Grid_MouseUp(object sender, PointerRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on each DataContext change that yields an IMainWindowViewModel. Any exception while
        /// hooking the summary event, such as a null SummaryVM, swaps the page to the error view.
        /// </summary>
        void OnDataContextChanged(FrameworkElement sender, DataContextChangedEventArgs args)
        {
            if (this.DataContext is IMainWindowViewModel vm)
            {
                try
                {
                    vm.SummaryVM.SummaryItemSelected += SummaryVM_SummaryItemSelected;
                }
                catch
                {
                    ShowErrorView();
                }
            }
        }

        /// <summary>
        /// Shows the error grid and collapses the device tab, preset, feature list and split line,
        /// then fills in the localized error text.
        /// </summary>
        private void ShowErrorView()
        {
            //Show the error grid
            this.ui_MainGridError.Visibility = Visibility.Visible;
            //Hide the other controls
            this.ui_DeviceTab.Visibility = Visibility.Collapsed;
            this.ui_Preset.Visibility = Visibility.Collapsed;
            this.ui_FeatureList.Visibility = Visibility.Collapsed;
            this.ui_VerticalSplitLine.Visibility = Visibility.Collapsed;
            AddText();
        }

        /// <summary>
        /// Builds its own logger, wrappers, language provider and localization service, and
        /// initializes the service before any lookup. Button and title text are set on every call,
        /// but the message inlines are added only while the text block is still empty, so a second
        /// call adds no duplicates.
        /// </summary>
        private void AddText() {
            var logger = new WELRATIXLogger("PSA");
            var str = new StringWrapper();
            var cultureInfoWrapper = new CultureInfoWrapper();
            var globalProfile = new GlobalizationPreferencesWrapper();
            var resourceContext = new ResourceContextWrapper();
            var resourceManager = new ResourceManagerWrapper();
            var localLanguageProvider = new LocalLanguageProvider(logger, str, cultureInfoWrapper, globalProfile);
            var localizationService = new LocalizationService(logger, localLanguageProvider, resourceContext, resourceManager);
            localizationService.Initialize();

            ui_OkButton.Content = localizationService.GetString("IDS_OK");
            ui_CancelButton.Content = localizationService.GetString("IDS_CANCEL");
            ui_ErrorTitle.Text = localizationService.GetString("IDS_HP_CLICK_DRIVER_PRINTER_ERROR");
            if (ui_ErrorText.Inlines == null || !ui_ErrorText.Inlines.Any())
            {
                string supportContactText = localizationService.GetString("IDS_HP_CLICK_DRIVER_SUPPORT");
                string chatClickDriverText = localizationService.GetString("IDS_HP_CLICK_DRIVER_CONTACT");
                // The format string receives the support text and the chat text as its two
                // arguments. The splits below rely on both appearing literally in the result, with
                // the support text first.
                string fullText = str.Format(localizationService.GetString("IDS_HP_CLICK_DRIVER_PRINTER_ERORR_MESSAGE"), supportContactText, chatClickDriverText); ;
                //Hyperlink for Support Contact
                Hyperlink supportContact = new Hyperlink();
                //Hyperlink for Click Driver
                Hyperlink chatClickDriver = new Hyperlink();

                //URL preparation
                supportContact.NavigateUri = new Uri("https://support.example/contact");
                chatClickDriver.NavigateUri = new Uri("https://virtualagent.example/");

                // Example: with support text "A", chat text "B" and the message "Call A or use B
                // now.", splitText is ["Call ", " or use B now."] and clickDriverSplit is [" or
                // use ", " now."]. If the support text is absent, splitText has one element and
                // reading index 1 throws.
                string[] splitText = fullText.Split(new[] { supportContactText }, StringSplitOptions.None);
                string[] clickDriverSplit = splitText[1].Split(new[] { chatClickDriverText }, StringSplitOptions.None);

                // Run control for inline text with embedded links of support contact and chat click driver
                var messageTextPart1 = new Run();
                messageTextPart1.Text = splitText[0];

                var chatClickDriverLink = new Run();
                chatClickDriverLink.Text = chatClickDriverText;
                chatClickDriver.Inlines.Add(chatClickDriverLink);

                var messageTextPart2 = new Run();
                messageTextPart2.Text = clickDriverSplit[0];

                var supportContactLink = new Run();
                supportContactLink.Text = supportContactText;
                supportContact.Inlines.Add(supportContactLink);

                var messageTextPart3 = new Run();
                // If the chat text is missing, the split yields a single element, so part two
                // holds the whole remainder and part three stays empty.
                messageTextPart3.Text = clickDriverSplit.Length > 1
                                        ? clickDriverSplit[1]
                                        : string.Empty;

                // Added in message order: leading text, support link, middle text, chat link,
                // trailing text.
                ui_ErrorText.Inlines.Add(messageTextPart1);
                ui_ErrorText.Inlines.Add(supportContact);
                ui_ErrorText.Inlines.Add(messageTextPart2);
                ui_ErrorText.Inlines.Add(chatClickDriver);
                ui_ErrorText.Inlines.Add(messageTextPart3);
                // Forces a synchronous layout pass so the newly added inlines are measured right
                // away.
                UpdateLayout();
                _isErrorVisible = true;
            }
        }

        /// <summary>
        /// Scrolls to the data item behind the element actually clicked; elements with no data
        /// context are ignored.
        /// </summary>
        private void OnFeatureClicked(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement frameworkElement
                && frameworkElement.DataContext != null)
            {
                this.ScrollToTarget(frameworkElement.DataContext);
            }
        }

        /// <summary>
        /// Handle selection of a Feature Group radio button, scroll to the group header in the Feature List, and focus the group control.
        /// </summary>
        /// <param name="sender">The GroupButton (RadioButton) that was clicked.</param>
        /// <param name="e">Routed event args.</param>
        private void OnGroupClicked(object sender, RoutedEventArgs e)
        {
            if (sender is not RadioButton rb)
            {
                return;
            }

            object targetGroup = rb.DataContext;
            if (targetGroup == null)
            {
                return;
            }

            // The scroll happens before the focus search, so focus is applied to the group's
            // control at its new position.
            this.ScrollToTarget(targetGroup);

            if (this.ui_FeatureList.ui_FeatureScrollViewer.Content is not ItemsControl itemsControl || itemsControl.Items == null)
            {
                return;
            }

            var items = itemsControl.Items;
            // Compares by reference; the loop does not break, so every index holding the target
            // receives the focus call.
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] == targetGroup)
                {
                    this.ui_FeatureList.SetFocusToTargetGroupControl(i);
                }
            }
        }


        /// <summary>
        /// The target's viewport Y plus the current offset gives its position in the content; group
        /// headers get 18 more and every target gets 1 more. Example: offset 300 with the container
        /// at Y 120 gives 421 for a plain item and 439 for a group header. The extra pixel puts the
        /// offset strictly past the target's top, which the strict comparison in the scroll handler
        /// requires.
        /// </summary>
        public void ScrollToTarget(object target)
        {
            if (this.ui_FeatureList.uiFeatureContainer.ContainerFromItem(target) is not FrameworkElement uiContainer)
            {
                return;
            }

            const int groupScrollOffset = 18;
            var tv = uiContainer.TransformToVisual(this.ui_FeatureList.ui_FeatureScrollViewer);
            Windows.Foundation.Point screenCoords = tv.TransformPoint(new Windows.Foundation.Point(0, 0));
            var toValue = this.ui_FeatureList.ui_FeatureScrollViewer.VerticalOffset + screenCoords.Y + (target is IGroupNameComponentVM ? groupScrollOffset : 0) + 1;
            var myVerticalAnimation = new DoubleAnimation()
            {
                From = this.ui_FeatureList.ui_FeatureScrollViewer.VerticalOffset,
                To = toValue,
                Duration = TimeSpan.FromMilliseconds(300)
            };

            //workaround for not modifying the VerticalOffset since technically this will shift all controls in view during smooth scrolling
            this.ui_FeatureList.ui_FeatureScrollViewer.ChangeView(this.ui_FeatureList.ui_FeatureScrollViewer.HorizontalOffset, myVerticalAnimation.To, this.ui_FeatureList.ui_FeatureScrollViewer.ZoomFactor);

            var animationStoryboard = new Storyboard();
            animationStoryboard.Children.Add(myVerticalAnimation);
            Storyboard.SetTarget(myVerticalAnimation, this.ui_FeatureList.ui_FeatureScrollViewer);
        }

        /// <summary>
        /// Scrolls to the source of the selected summary item; a null selection does nothing.
        /// </summary>
        private void SummaryVM_SummaryItemSelected(object sender, ISummaryItem selected)
        {
            if (selected !=null)
            this.ScrollToTarget(selected.Source);
        }

        /// <summary>
        /// Example: cached positions (G1,0), (G2,400), (null,1200) with offset 450 select G2.
        /// Offset exactly 400, or 0, matches no interval because both comparisons are strict, so
        /// the selection stays as it was. The loop stops before the sentinel, which is never
        /// selected.
        /// </summary>
        void Ui_FeatureScrollViewer_ScrollChanged(object sender, ScrollViewerViewChangedEventArgs e)
        {
            if (this.ui_FeatureList.DataContext == null)
            {
                return;
            }

            ItemsControl itemContainer = this.ui_FeatureList.ui_FeatureScrollViewer.Content as ItemsControl;
            if (itemContainer == null)
            {
                return;
            }

            ItemCollection items = itemContainer.Items;
            if (items == null)
            {
                return;
            }

            this.CacheGroupPositionInScrollview(items);

            if (this.DataContext is IMainWindowViewModel vm)
            {
                var sg = vm.SelectedGroup;
                for (int i = 0; i < this._groupPosition.Count - 1; i ++)
                {
                    if (this._groupPosition[i].Item2 < this.ui_FeatureList.ui_FeatureScrollViewer.VerticalOffset
                        && this.ui_FeatureList.ui_FeatureScrollViewer.VerticalOffset < this._groupPosition[i + 1].Item2)
                    {
                        vm.SelectedGroup = this._groupPosition[i].Item1;                        
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Losing activation closes both search popups; nothing happens until the view model and
        /// its search view model exist.
        /// </summary>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            if (this.DataContext is IMainWindowViewModel mvm && mvm.SearchUIFeatureVM != null)
            {
                mvm.SearchUIFeatureVM.RecentSearchListPopupOpen = false;
                mvm.SearchUIFeatureVM.SearchListPopupOpen = false;
            }
        }

        /// <summary>
        /// Moving the window closes both search popups by the same rule as deactivation.
        /// </summary>
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            if (this.DataContext is IMainWindowViewModel mvm && mvm.SearchUIFeatureVM != null)
            {
                mvm.SearchUIFeatureVM.RecentSearchListPopupOpen = false;
                mvm.SearchUIFeatureVM.SearchListPopupOpen = false;
            }
        }


        /// <summary>
        /// Move one step backward from the placeholder where called
        /// </summary>
        /// <param name="dialogReturnValue">The return dialogReturnValue passed from the function above the back navigation event handler.</param>
        public void GoBackward(bool dialogReturnValue)
        {

            // An empty grid returns without popping a handler. If removing the top child leaves
            // the grid empty, the method also returns early, so no handler is popped in that case.
            if (this.ui_MainGrid.Children.Count == 0)
            {
                return;
            }

            this.ui_MainGrid.Children.RemoveAt(this.ui_MainGrid.Children.Count - 1);

            if (this.ui_MainGrid.Children.Count == 0)
            {
                return;
            }

            // The newly exposed top child gets back the input that NavigateTo turned off, then
            // receives focus.
            var lastItem = this.ui_MainGrid.Children[this.ui_MainGrid.Children.Count - 1];
            if (lastItem != null)
            {
                lastItem.IsHoldingEnabled = true;
                lastItem.IsRightTapEnabled = true;
                lastItem.IsTapEnabled = true;
                lastItem.IsDoubleTapEnabled = true;
                lastItem.IsHitTestVisible = true;
            }

            if (lastItem is FrameworkElement lastFrameworkElement)
            {
                UserControlHelper.FocusControl(lastFrameworkElement);
            }

            // Pop throws on an empty stack, so each overlay removed here needs a matching
            // NavigateTo call. A null handler is allowed and skipped.
            var dequeuedAction = this._backFunctions.Pop();
            dequeuedAction?.Invoke(dialogReturnValue);
        }

        /// <summary>
        /// Add the user control to stack and navigate it to the view
        /// </summary>
        /// <param name="userControl">User control(dialog) to navigate.</param>
        /// <param name="backNavigationEventHandler">The back navigation event handler take a "dialogReturnValue(bool)" paramters which usually used to determine the behavior of a click event of OK or Cancel button.</param>
        public void NavigateTo(Microsoft.UI.Xaml.Controls.UserControl userControl, BackNavigationEventHandler backNavigationEventHandler)
        {
            // Turns off input on every existing child, so only the new overlay, added last and
            // drawn on top, receives taps and hit tests.
            foreach (var mainGridChild in this.ui_MainGrid.Children)
            {
                mainGridChild.IsHoldingEnabled = false;
                mainGridChild.IsRightTapEnabled = false;
                mainGridChild.IsTapEnabled = false;
                mainGridChild.IsDoubleTapEnabled = false;
                mainGridChild.IsHitTestVisible = false;
            }

            this.ui_MainGrid.Children.Add(userControl);
            this._backFunctions.Push(backNavigationEventHandler);
            // Focus waits for Loaded, because the control is not yet in the visual tree when it is
            // added.
            userControl.Loaded += PopupUserControl_Loaded;
           
        }

        private void PopupUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement frameworkElement)
            {
                // Unsubscribes first, so focus is set only once per navigation even if the control
                // loads again later.
                frameworkElement.Loaded -= PopupUserControl_Loaded;
                UserControlHelper.FocusControl(frameworkElement);
            }
        }

        /// <summary>
        /// Move a backward a step or multiple steps behind the placeholder where called
        /// </summary>
        /// <param name="dialogReturnValue">The return dialogReturnValue passed from the function above the back navigation event handler.</param>
        /// <param name="backStepsCount">The numbber of steps where we wanted to navigate behind,default is 1.</param>
        public void GoBackward(bool dialogReturnValue, int backStepsCount = 1)
        {
            // A count of 1, 0 or a negative number removes one overlay and pops one handler. A
            // call that passes only the bool binds to the one-parameter overload, so this method
            // runs only when a count is given.
            var stepsToPop = Math.Max(backStepsCount, 1);

            if (backStepsCount > 1)
            {
                for (int i = backStepsCount; i > 0 ; i--)
                {
                    // Removes the element backStepsCount positions from the end while the count
                    // shrinks, so with 5 children and 3 steps it removes indices 2, 2 and 2,
                    // dropping the top three overlays. One back handler is popped below for
                    // each step removed.
                    this.ui_MainGrid.Children.RemoveAt(this.ui_MainGrid.Children.Count - backStepsCount);
                    backStepsCount--;
                }
            }
            else
            {
                this.ui_MainGrid.Children.RemoveAt(this.ui_MainGrid.Children.Count - 1);
            }
            

            // Expects at least one child to remain after the removals; an empty grid makes this
            // index -1 and throws.
            var lastItem = this.ui_MainGrid.Children[this.ui_MainGrid.Children.Count - 1];
            if (lastItem != null)
            {
                lastItem.IsHoldingEnabled = true;
                lastItem.IsRightTapEnabled = true;
                lastItem.IsTapEnabled = true;
                lastItem.IsDoubleTapEnabled = true;
                lastItem.IsHitTestVisible = true;
            }

            if (lastItem is FrameworkElement lastFrameworkElement)
            {
                UserControlHelper.FocusControl(lastFrameworkElement);
            }

            // Handlers are popped after the focus change, newest first, and each gets the same
            // dialogReturnValue. Example: with 3 steps, the top three overlays' handlers run,
            // topmost first.
            for (int j = 0; j < stepsToPop; j++)
            {
                var dequeuedAction = this._backFunctions.Pop();
                dequeuedAction?.Invoke(dialogReturnValue);
            }
        }

        /// <summary>
        /// Exit Application
        /// </summary>
        public void WindowClose()
        {
            // Application.Exit ends the whole application, not just this page's window.
            Microsoft.UI.Xaml.Application.Current.Exit();
        }

        /// <summary>
        /// The button closes the application only after the error message has been built; before
        /// that it does nothing.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (_isErrorVisible)
            {
                WindowClose();
            }
        }
    }
}
