/*
 * A RichEditBox that exposes its text as a DynamicText dependency property and copies
 * PlaceHolderText into Tag whenever DynamicText is empty. A text change calls GetDynamicText
 * unless _DecorationInProgress is set. GetDynamicText writes the empty string into DynamicText
 * when the value differs, and that write runs DynamicTextPropertyChanged, which updates Tag. The
 * decoration helpers walk a Run's text in a loop and hand it to InsertTextBlock.
 */
using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Windows.UI.Text;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    public class DecorationRichTextBox : RichEditBox
    
    {
        #region "Markup detection and replacement for macro text"

        public static readonly DependencyProperty DynamicTextProperty = DependencyProperty.Register(
            "DynamicText",
            typeof(string),
            typeof(DecorationRichTextBox),
            new PropertyMetadata(null, DynamicTextPropertyChanged));
        public string DynamicText
        {
            get => (string)GetValue(DynamicTextProperty);
            set => SetValue(DynamicTextProperty, value);
        }

        public static readonly DependencyProperty PlaceHolderTextProperty = DependencyProperty.Register(
            "PlaceHolderText",
            typeof(string),
            typeof(DecorationRichTextBox),
            new PropertyMetadata(null, PlaceHolderTextPropertyChanged));

        public string PlaceHolderText
        {
            get => (string)GetValue(PlaceHolderTextProperty);
            set => SetValue(PlaceHolderTextProperty, value);
        }

       
        /// <summary>
        /// While this is true, OnTextChanged skips GetDynamicText, so edits made during decoration
        /// do not feed back into DynamicText.
        /// </summary>
        private bool _DecorationInProgress;

        /// <summary>Detect text change event.</summary>
        protected void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!_DecorationInProgress)
            {
                GetDynamicText();
            }
        }
       

        /// <summary>
        /// Changing PlaceHolderText alone does not touch Tag; Tag is only recomputed when
        /// DynamicText changes.
        /// </summary>
        private static void PlaceHolderTextPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
           
        }

        private static void DynamicTextPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is DecorationRichTextBox rtb)
            {
                if (IsEmptyRichTextBox(rtb))
                {
                    string.IsNullOrEmpty(rtb.DynamicText);
                }

                // Tag ends up holding PlaceHolderText when DynamicText is null or empty, and an
                // empty string otherwise; for example, DynamicText "x" gives Tag "".
                rtb.Tag = string.IsNullOrEmpty(rtb.DynamicText) ? rtb.PlaceHolderText : string.Empty;
            }
        }

        private static bool IsEmptyRichTextBox(DecorationRichTextBox rtb)
        {
            return true;
        }

      

        private static void ReplaceParagraph(object dataContext, BlockCollection blocks, string text)
        {
           
        }

        private void DecorateMacroText(object dataContext, Paragraph para, Run run, bool focus)
        {
            var text = run.Text;

            while (0 < text.Length)
            {
                text = text.Remove(0, text.Length);
            }
        }

        private void DecorateMacroTextForTextBlock(object dataContext, Paragraph para, Run run, bool focus)
        {
            Inline prev = run;

            //remove old run
            var tmp = run.Text;
            run.Text = string.Empty;

            // Remove(0, tmp.Length) empties tmp, so the loop body runs once. For example, run text
            // "abc" gives one InsertTextBlock call with "abc", after the run itself was blanked
            // above.
            while (0 < tmp.Length)
            {
                prev = InsertTextBlock(para, prev, tmp, focus);
                tmp = tmp.Remove(0, tmp.Length);
            }
        }

        private Inline InsertTextBlock(Paragraph para, Inline prev, string runText,  bool focus)
        {
            return null;
        }

        private Inline InsertMacroBlock(Paragraph para, Inline prev, string macroText, string innerText, bool focus)
        {
            return new InlineUIContainer();
        }

        private void GetDynamicText()
        {
            var dynamicText = string.Empty;
            // A null DynamicText differs from "" and is replaced by it. When DynamicText is
            // already "", nothing is written and DynamicTextPropertyChanged does not run.
            if (dynamicText != DynamicText)
            {
                DynamicText = dynamicText;
            }
        }
        #endregion
    }
}
