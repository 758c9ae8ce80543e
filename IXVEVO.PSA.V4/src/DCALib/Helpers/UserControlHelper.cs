using IXVEVO.PSA.V4.DCALib.View.Controls;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;

namespace IXVEVO.PSA.V4.DCALib.Helpers
{
    /// <summary>
    /// Provides helper utilities for Windows App SDK controls to enable keyboard navigation,
    /// focus management, and viewport tracking in WinUI 3 with limited API surface
    /// compared to WPF/UWP.
    /// </summary>
    public static class UserControlHelper
    {
        /// <summary>
        /// Stores pending focus targets keyed by scroll/viewport source.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<FrameworkElement, FrameworkElement> _pendingFocusTargets =
            new System.Collections.Generic.Dictionary<FrameworkElement, FrameworkElement>();
        #region Nudge Message Box Scroll

        /// <summary>
        /// Scroll the constraint message box with the given tag into view once its effective viewport changes.
        /// </summary>
        public static void ScrollToConstraintMessageBox(
            string constraintMessageBoxName,
            FrameworkElement control = null)
        {
            // With no root given, the search starts at the Page hosted in the current window's
            // Frame; if the content is not a Frame, the search root is null and nothing is found.
            if (control == null)
            {
                // Unlike FindControlByDataContext, CurrentWindow is dereferenced without a null
                // check here.
                var widget = Helpers.ApplicationHelper.CurrentWindow.Content is Microsoft.UI.Xaml.Controls.Frame frame
                    ? frame.Content as Microsoft.UI.Xaml.Controls.Page
                    : null;

                control = FindChild<FeatureListControl>(widget, "ui_FeatureList");
            }

            // Tags are compared through ToString, so a non-string Tag matches if its text equals
            // the name.
            var constraintMessageBox = FindElementByTag(control, constraintMessageBoxName);

            if (constraintMessageBox != null)
            {
                // Scrolling waits until the next viewport change so layout has placed the box; the
                // handler unsubscribes itself after one run.
                constraintMessageBox.EffectiveViewportChanged += OnConstraintMessageBoxChanged;
            }
        }

        /// <summary>
        /// Move focus downward to the next focusable element inside the given UserControl.
        /// </summary>
        public static void FocusConstraintMessageBox(Microsoft.UI.Xaml.Controls.UserControl userControl)
        {
            // Focus moves only within the given UserControl, so it cannot jump to controls outside
            // it.
            var options = new Microsoft.UI.Xaml.Input.FindNextElementOptions
            {
                SearchRoot = userControl
            };

            // In WinUI 3, use FocusManager instead of FocusNavigator
            Microsoft.UI.Xaml.Input.FocusManager.TryMoveFocus(
                Microsoft.UI.Xaml.Input.FocusNavigationDirection.Down,
                options);
        }

        /// <summary>
        /// Searches the visual tree for a control whose DataContext is the specified object.
        /// </summary>
        public static T FindControlByDataContext<T>(object dataContext, DependencyObject root = null)
            where T : FrameworkElement
        {
            // A null DataContext never matches, so null returns early instead of matching the
            // first unbound element.
            if (dataContext == null)
                return null;

            if (root == null)
            {
                var widget = Helpers.ApplicationHelper.CurrentWindow?.Content is Microsoft.UI.Xaml.Controls.Frame frame
                    ? frame.Content as Microsoft.UI.Xaml.Controls.Page
                    : null;

                root = FindChild<FeatureListControl>(widget, "ui_FeatureList");
            }

            // Matching uses reference identity, not Equals, so an equal but distinct object is not
            // found.
            return FindControlByDataContextCore<T>(dataContext, root);
        }

        /// <summary>
        /// Focuses the first focusable element within the given control.
        /// </summary>
        public static void FocusControl(FrameworkElement control)
        {
            if (control == null)
                return;

            // The cast returns null for a focusable element that is not a Control, so in that case
            // nothing is focused.
            Control focusable = FocusManager.FindFirstFocusableElement(
                control) as Control;

            focusable?.Focus(FocusState.Programmatic);
        }

        /// <summary>
        /// Recursively searches the visual tree starting from the given element and returns the first descendant of type <typeparamref name="T"/>.
        /// </summary>
        public static T FindDescendant<T>(DependencyObject root) where T : DependencyObject
        {
            // Depth-first and pre-order: a child is checked before its own descendants, and
            // earlier siblings win.
            if (root == null)
                return null;

            int childCount = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < childCount; i++)
            {
                var child = VisualTreeHelper.GetChild(root, i);

                if (child is T found)
                    return found;

                var result = FindDescendant<T>(child);
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Scrolls the target element into view and then focuses the specified control once the layout is ready.
        /// </summary>
        public static void ScrollAndFocusControl(FrameworkElement scrollTarget, FrameworkElement focusTarget = null)
        {
            if (scrollTarget == null)
                return;

            // Without a separate focus target, the scroll target itself is focused later.
            if (focusTarget != null)
            {
                // A second call for the same scroll target replaces the earlier pending focus
                // target.
                _pendingFocusTargets[scrollTarget] = focusTarget;
            }

            // Each call adds another subscription, and the handler removes only one per viewport
            // change.
            scrollTarget.EffectiveViewportChanged += OnScrollAndFocusViewportChanged;
        }

        private static void OnScrollAndFocusViewportChanged(object sender, object e)
        {
            if (sender is not FrameworkElement fe)
                return;

            // Unsubscribes first so the bring-into-view below, which can change the viewport
            // again, does not re-enter this handler.
            fe.EffectiveViewportChanged -= OnScrollAndFocusViewportChanged;
            // A ratio of 0.0 aligns the element with the top of the viewport.
            fe.StartBringIntoView(new Microsoft.UI.Xaml.BringIntoViewOptions
            {
                AnimationDesired = true,
                VerticalAlignmentRatio = 0.0
            });

            _pendingFocusTargets.TryGetValue(fe, out var target);
            // The entry is removed so the dictionary does not keep the element alive after it has
            // been handled.
            _pendingFocusTargets.Remove(fe);
            FocusControl(target ?? fe);
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Core recursive search implementation for DataContext-based control lookup.
        /// </summary>
        private static T FindControlByDataContextCore<T>(object dataContext, DependencyObject parent)
            where T : FrameworkElement
        {
            if (parent == null)
                return null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (child is T fe && ReferenceEquals(fe.DataContext, dataContext))
                    return fe;

                var result = FindControlByDataContextCore<T>(dataContext, child);
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// When a non-T child is found, its subtree is searched before its later siblings; a T
        /// child with the wrong name ends that branch without descending.
        /// </summary>
        private static T FindChild<T>(DependencyObject parent, string childName)
            where T : DependencyObject
        {
            // Confirm parent is valid. 
            if (parent == null) return null;

            // With an empty name, the first element of type T is returned whatever its name.
            T foundChild = null;

            var childrenCount = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChild(parent, i);
                // If the child is not of the request child type child 
                if (child is not T)
                {
                    // recursively drill down the tree
                    foundChild = FindChild<T>(child, childName);

                    // If the child is found, break so we do not overwrite the found child. 
                    if (foundChild != null) break;
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    // If the child's name is set for search
                    var frameworkElement = child as Microsoft.UI.Xaml.FrameworkElement;

                    // If found break.
                    if (frameworkElement != null
                        && frameworkElement.Name == childName)
                    {
                        foundChild = child as T;
                        break;
                    }
                }
                else
                {
                    foundChild = child as T;
                    break;
                }
            }
            return foundChild;
        }

        private static FrameworkElement FindElementByTag(DependencyObject parent, string tag)
        {
            if (parent == null) return null;

            int childrenCount = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChild(parent, i);
                if (child is FrameworkElement fe)
                {
                    if (fe.Tag?.ToString() == tag)
                        return fe;
                }

                var result = FindElementByTag(child, tag);
                if (result != null)
                    return result;
            }

            return null;
        }

        private static void OnConstraintMessageBoxChanged(object sender, object e)
        {
            if (sender is Microsoft.UI.Xaml.FrameworkElement fe)
            {
                fe.EffectiveViewportChanged -= OnConstraintMessageBoxChanged;
                // A ratio of 0.5 centres the message box vertically, unlike the top alignment used
                // by ScrollAndFocusControl.
                fe.StartBringIntoView(new Microsoft.UI.Xaml.BringIntoViewOptions
                {
                    AnimationDesired = true,
                    VerticalAlignmentRatio = 0.5
                });
            }
        }

        #endregion

        #region Common Logic for Z-Order
        /// <summary>
        /// Returns true if element is the ancestor itself or one of its visual descendants.
        /// </summary>
        public static bool IsDescendant(DependencyObject ancestor, DependencyObject element)
        {
            if (ancestor == null || element == null)
                return false;

            // Walks the parent chain from element upward, so the cost grows with the element's
            // depth, not with the ancestor's subtree size.
            var current = element;
            while (current != null)
            {
                if (ReferenceEquals(current, ancestor))
                    return true;

                current = VisualTreeHelper.GetParent(current);
            }

            return false;
        }

        #endregion
    }
}
