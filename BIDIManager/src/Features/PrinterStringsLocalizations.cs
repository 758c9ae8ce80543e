/*
 * Builds a language-to-URI table of printer strings files. The first printer-strings-uri becomes a
 * template by swapping its language code for a placeholder, and the placeholder is then filled
 * with each supported language. Missing attributes, empty arrays, or a URI that does not end in a
 * language code plus .strings leave the table unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class PrinterStringsLocalizations : IBIDIFeature
    {
        private readonly IFeatureValueChecker valueChecker;

        public PrinterStringsLocalizations(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (!ippResult.TryGetValue("printer-strings-languages-supported", out IppAttributeValue languagesValue) ||
                !ippResult.TryGetValue("printer-strings-uri", out IppAttributeValue uriValue))
            {
                return;
            }

            valueChecker.CheckValueType(languagesValue, IppAttributeValueKind.NaturalLanguage, "printer-strings-languages-supported");
            valueChecker.CheckValueType(uriValue, IppAttributeValueKind.Uri, "printer-strings-uri");

            List<string> languages = languagesValue.GetNaturalLanguageArray().ToList();
            List<Uri> uris = uriValue.GetUriArray().ToList();
            if (languages.Count == 0 || uris.Count == 0)
            {
                return;
            }

            if (!GetUriTemplate(uris, out string template))
            {
                return;
            }

            foreach (string language in languages)
            {
                // With a template ending in /{0}.strings, language de yields a URI ending in
                // /de.strings.
                Uri localizedUri = new Uri(template.Replace("{0}", language));
                bidiObj.PrinterStringsLocalizationsList.Add(language, localizedUri);
            }
        }

        /// <summary>
        /// Returns false with an empty template when the list is empty, and with a null template
        /// when the URI does not match.
        /// </summary>
        private bool GetUriTemplate(List<Uri> uris, out string template)
        {
            Uri firstUri = uris.FirstOrDefault();
            template = "";
            if (firstUri == null)
            {
                return false;
            }

            string absoluteUri = firstUri.AbsoluteUri;
            // Only a lowercase two-letter code, optionally followed by a hyphen and two more
            // lowercase letters, directly before a final .strings matches. So fr.strings and
            // en-us.strings match, but EN.strings does not.
            Match match = Regex.Match(absoluteUri, "([a-z]{2}(?:-[a-z]{2})?)\\.(strings)$");
            if (!match.Success)
            {
                template = null;
                return false;
            }

            string language = match.Groups[1].Value;
            template = absoluteUri.Replace(language + ".", "{0}.");
            return true;
        }
    }
}
