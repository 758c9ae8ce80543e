/*
 * A templated text control that shows Text in its PART_TEXT TextBlock. When IsHighlight is on, it
 * splits the text into runs and shows every occurrence of SearchText in bold. Each dependency
 * property routes its changes through UpdateControlCallBack to UpdateHighlightDisplay.
 * OnApplyTemplate fetches the TextBlock and runs the same update, so changes made before the
 * template is applied take effect at that point. A Border named Border_Background in the template
 * takes HighlightBackground once a match is found.
 */
using System;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    [TemplatePart(Name = TEXT_DISPLAY_PART_NAME, Type = typeof(TextBlock))]
    public sealed class HighlightTextBlockControl : Control
    {
        private const string TEXT_DISPLAY_PART_NAME = "PART_TEXT";

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                nameof(Text),
                typeof(string),
                typeof(HighlightTextBlockControl),
                new PropertyMetadata(string.Empty, UpdateControlCallBack));

        /// <summary>
        /// The default brush in the metadata is a single instance shared by every control that does
        /// not set its own.
        /// </summary>
        public static readonly DependencyProperty HighlightBackgroundProperty =
            DependencyProperty.Register(
                nameof(HighlightBackground),
                typeof(Brush),
                typeof(HighlightTextBlockControl),
                new PropertyMetadata(new SolidColorBrush(Microsoft.UI.Colors.Yellow), UpdateControlCallBack));

        public static readonly DependencyProperty HighlightForegroundProperty =
            DependencyProperty.Register(
                nameof(HighlightForeground),
                typeof(Brush),
                typeof(HighlightTextBlockControl),
                new PropertyMetadata(new SolidColorBrush(Microsoft.UI.Colors.Black), UpdateControlCallBack));

        public static readonly DependencyProperty IsMatchCaseProperty =
            DependencyProperty.Register(
                nameof(IsMatchCase),
                typeof(bool),
                typeof(HighlightTextBlockControl),
                new PropertyMetadata(true, UpdateControlCallBack));

        public static readonly DependencyProperty IsHighlightProperty =
            DependencyProperty.Register(
                nameof(IsHighlight),
                typeof(bool),
                typeof(HighlightTextBlockControl),
                new PropertyMetadata(false, UpdateControlCallBack));

        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register(
                nameof(SearchText),
                typeof(string),
                typeof(HighlightTextBlockControl),
                new PropertyMetadata(string.Empty, UpdateControlCallBack));


        /// <summary>
        /// Not a dependency property: setting it redraws nothing, and GenerateRun overwrites it on
        /// each call.
        /// </summary>
        private Brush _highlightForegroundColor;
        private TextBlock displayTextBlock;

        public HighlightTextBlockControl()
        {
            // Makes the default template come from the style keyed to this type.
            DefaultStyleKey = typeof(HighlightTextBlockControl);

            IsTabStop = false;
            UseSystemFocusVisuals = false;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Brush HighlightBackground
        {
            get => (Brush)GetValue(HighlightBackgroundProperty);
            set => SetValue(HighlightBackgroundProperty, value);
        }

        public Brush HighlightForegroundColor
        {
            get => _highlightForegroundColor;
            set
            {
                if (_highlightForegroundColor != value)
                {
                    _highlightForegroundColor = value;
                }
            }
        }

        public Brush HighlightForeground
        {
            get => (Brush)GetValue(HighlightForegroundProperty);
            set => SetValue(HighlightForegroundProperty, value);
        }

        public bool IsMatchCase
        {
            get => (bool)GetValue(IsMatchCaseProperty);
            set => SetValue(IsMatchCaseProperty, value);
        }

        public bool IsHighlight
        {
            get => (bool)GetValue(IsHighlightProperty);
            set => SetValue(IsHighlightProperty, value);
        }

        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }

        private static void UpdateControlCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is HighlightTextBlockControl control)
            {
                control.UpdateHighlightDisplay();
            }
        }

        private void UpdateHighlightDisplay()
        {
            if (displayTextBlock != null)
            {
                // Empty Text returns before touching the TextBlock, so whatever it showed last
                // stays.
                if (string.IsNullOrEmpty(Text))
                {
                    return;
                }
                if (IsHighlight == false)
                {
                    displayTextBlock.Text = Text;
                }
                else
                {
                    ((GetTemplateChild("Border_Background") as Border)).Background = Background;
                    displayTextBlock.Inlines.Clear();
                    // A case-insensitive search upper-cases both strings, while runningText keeps
                    // the original casing, so indices found in the upper-cased copy are used to
                    // cut the original text.
                    var searchedString = IsMatchCase ? SearchText : SearchText.ToUpper();
                    var text = IsMatchCase ? Text : Text.ToUpper();
                    var runningText = Text;
                    Run searchRun = null;
                    // Each pass emits the text before the first match as a plain run and the match
                    // as a highlighted run, then cuts both strings past the match. Example: Text
                    // "Apple pie", SearchText "p", IsMatchCase false. Matches at 1, 0 and 3 give
                    // the runs "A", "p", "p", "le " and "p", and the leftover "ie" is added after
                    // the loop. The empty prefix before the second "p" makes no run.
                    while (!string.IsNullOrEmpty(searchedString) && text.IndexOf(searchedString) >= 0)
                    {
                        var index = text.IndexOf(searchedString);

                        searchRun = GenerateRun(runningText.Substring(0, index), false);

                        if (searchRun != null)
                        {
                            ((GetTemplateChild("Border_Background") as Border)).Background = HighlightBackground;
                            (GetTemplateChild("Border_Background") as Border).Height = displayTextBlock.ActualHeight;
                            displayTextBlock.Inlines.Add(searchRun);
                        }
                        searchRun = GenerateRun(runningText.Substring(index, searchedString.Length), true);

                        if (searchRun != null)
                        {
                            ((GetTemplateChild("Border_Background") as Border)).Background = HighlightBackground;
                            (GetTemplateChild("Border_Background") as Border).Height = displayTextBlock.ActualHeight;
                            displayTextBlock.Inlines.Add(searchRun);
                        }
                        text = text.Substring(index + searchedString.Length);
                        runningText = runningText.Substring(index + searchedString.Length);
                    }

                    // This is the tail after the last match, or the whole Text when nothing
                    // matched.
                    searchRun = GenerateRun(runningText, false);

                    if (searchRun != null)
                    {
                        displayTextBlock.Inlines.Add(searchRun);
                    }
                }
            }
        }

        protected override void OnApplyTemplate()
        {
            // This is null when the template has no TextBlock named PART_TEXT, and in that case
            // updates do nothing.
            displayTextBlock = GetTemplateChild(TEXT_DISPLAY_PART_NAME) as TextBlock;
            UpdateHighlightDisplay();
            base.OnApplyTemplate();
        }

        private Run GenerateRun(string searchedString, bool isHighlight)
        {
            // Empty strings yield null, so callers skip adding a run.
            if (!string.IsNullOrEmpty(searchedString))
            {
                _highlightForegroundColor = new SolidColorBrush(Microsoft.UI.Colors.Black);
                Run run = new Run
                {
                    Foreground = isHighlight ? HighlightForegroundColor : Foreground,
                    FontWeight = isHighlight ? FontWeights.Bold : FontWeights.Normal,
                    Text = searchedString
                };
                return run;
            }
            return null;
        }
    }
}
