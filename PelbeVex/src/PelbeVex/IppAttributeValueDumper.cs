/*
 * Writes a dictionary of IPP attribute values to a text file, one "key: values" line per
 * attribute. Collection attributes are expanded recursively, with each nesting level indented by
 * one more tab. Dump first rejects a blank path or an empty dictionary, logging an error and
 * writing nothing, then creates the target directory if needed. It builds the whole text in memory
 * and writes it in one call. GetIppValueAsString formats every non-collection kind.
 * GetCollectionAsString calls back into it for leaf entries and into itself for nested
 * collections.
 */
using System.Text;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Devices.Printers;

namespace PelbeVex
{
    /// <inheritdoc />
    /// <summary>
    /// Ipp Attribute Value Dumper.
    /// </summary>
    /// <seealso cref="IIppAttributeValueDumper" />
    public class IppAttributeValueDumper : IIppAttributeValueDumper
    {
        /// <summary>
        /// The log
        /// </summary>
        private readonly RalbeTia.IPSALogger _log;
        private readonly IDirectoryWrapper _directory;
        private readonly IStringWrapper _string;
        private readonly IPathWrapper _path;
        private readonly IFileSystemManager _fileMan;

        public IppAttributeValueDumper(
            RalbeTia.IPSALogger log,
            IDirectoryWrapper directory,
            IStringWrapper s,
            IPathWrapper path,
            IFileSystemManager fileman)
        {
            _log = log;
            _directory = directory;
            _string = s;
            _path = path;
            _fileMan = fileman;
        }

        public void Dump(IDictionary<string, IppAttributeValue> dictionary, string path)
        {
            // A blank path is rejected before any file system call, so no directory is created and
            // no existing file is touched.
            if (_string.IsNullOrWhiteSpace(path))
            {
                _log.E("Path is null or white space");
                return;
            }

            // An empty dictionary also writes nothing. The file is not truncated to an empty dump.
            if (dictionary == null || !dictionary.Any())
            {
                _log.E("IppAttributeValue dictionary is null or empty");
                return;
            }

            // For a bare file name such as "dump.txt" the directory part is blank, so the
            // directory check is skipped and only the file itself is written.
            var directory = _path.GetDirectoryName(path);
            if (!_string.IsNullOrWhiteSpace(directory) && !_directory.Exists(directory))
            {
                _directory.CreateDirectory(directory);
            }

            var text = new StringBuilder(string.Empty);

            foreach (var attribute in dictionary)
            {
                // Collection values produce their own key line plus indented child lines. Every
                // other kind fits on a single "key: values" line.
                if (attribute.Value.Kind == IppAttributeValueKind.Collection)
                {
                    var line = GetCollectionAsString(attribute.Key, attribute.Value.GetCollectionArray(), 0);
                    text.Append(line);
                }
                else
                {
                    var ippValuesJoint = GetIppValueAsString(attribute.Value);
                    // Example: a RangeOfInteger attribute "copies-supported" holding 1 to 99 gives
                    // "copies-supported: 1 - 99" followed by a newline. No tabs are added, because
                    // the default tab count of 0 is used.
                    text.Append($"{attribute.Key}: {ippValuesJoint}{Environment.NewLine}");
                }
            }

            // Writing happens once, after every attribute is formatted, so an exception thrown
            // while formatting leaves the file unwritten.
            _fileMan.WriteAllText(path, text.ToString(), null);
            _log.I("Ipp Message : " + path);
        }

        /// <summary>
        /// Gets the ipp value as string.
        /// </summary>
        /// <param name="attributeValue">The attribute value.</param>
        /// <returns></returns>
        private string GetIppValueAsString(IppAttributeValue attributeValue, int tabNumber = 0)
        {
            // Both callers in this class pass no tab count, so tabsText is always empty here. With
            // a positive count, the looping kinds below would repeat the tabs before each element,
            // not just once at the start.
            var tabsText = tabNumber > 0 ? new string('\t', tabNumber) : string.Empty;

            var text = new StringBuilder();

            // The per-element loops use this flag to put ", " before every element except the
            // first.
            var isFirst = true;

            switch (attributeValue.Kind)
            {
                case IppAttributeValueKind.Integer:
                    {
                        text.Append(tabsText);
                        // AppendJoin uses each element's ToString, so the integers 1, 2, 3 become
                        // "1, 2, 3". An empty array adds nothing after the tabs.
                        text.AppendJoin(", ", attributeValue.GetIntegerArray());
                    }

                    break;
                case IppAttributeValueKind.Boolean:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetBooleanArray());
                    }

                    break;
                case IppAttributeValueKind.Enum:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetEnumArray());
                    }

                    break;
                case IppAttributeValueKind.OctetString:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetOctetStringArray());
                    }

                    break;
                case IppAttributeValueKind.DateTime:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetDateTimeArray());
                    }

                    break;
                case IppAttributeValueKind.Resolution:
                    {
                        foreach (var value in attributeValue.GetResolutionArray())
                        {
                            text.Append(tabsText);
                            // A resolution of 600 by 600 prints as "600x600-" followed by the
                            // unit's ToString text.
                            text.Append($"{(isFirst ? string.Empty : ", ")}{value.Width}x{value.Height}-{value.Unit}");
                            isFirst = false;
                        }
                    }

                    break;
                case IppAttributeValueKind.RangeOfInteger:
                    {
                        foreach (var value in attributeValue.GetRangeOfIntegerArray())
                        {
                            text.Append(tabsText);
                            // A range from 1 to 99 prints as "1 - 99", and a second range is
                            // appended after ", ".
                            text.Append($"{(isFirst ? string.Empty : ", ")}{value.Start} - {value.End}");
                            isFirst = false;
                        }
                    }

                    break;
                case IppAttributeValueKind.TextWithLanguage:
                    {
                        foreach (var value in attributeValue.GetTextWithLanguageArray())
                        {
                            text.Append(tabsText);
                            // Each element prints as language, then " - ", then the text, for
                            // example "en - Letter".
                            text.Append($"{(isFirst ? string.Empty : ", ")}{value.Language} - {value.Value}");
                            isFirst = false;
                        }
                    }

                    break;
                case IppAttributeValueKind.NameWithLanguage:
                    {
                        foreach (var value in attributeValue.GetNameWithLanguageArray())
                        {
                            text.Append(tabsText);
                            text.Append($"{(isFirst ? string.Empty : ", ")}{value.Language} - {value.Value}");
                            isFirst = false;
                        }
                    }

                    break;
                case IppAttributeValueKind.TextWithoutLanguage:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetTextWithoutLanguageArray());
                    }

                    break;
                case IppAttributeValueKind.NameWithoutLanguage:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetNameWithoutLanguageArray());
                    }

                    break;
                case IppAttributeValueKind.Keyword:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetKeywordArray());
                    }

                    break;
                case IppAttributeValueKind.Uri:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetUriArray());
                    }

                    break;
                case IppAttributeValueKind.UriSchema:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetUriSchemaArray());
                    }

                    break;
                case IppAttributeValueKind.Charset:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetCharsetArray());
                    }

                    break;
                case IppAttributeValueKind.NaturalLanguage:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetNaturalLanguageArray());
                    }

                    break;
                case IppAttributeValueKind.MimeMediaType:
                    {
                        text.Append(tabsText);
                        text.AppendJoin(", ", attributeValue.GetMimeMediaTypeArray());
                    }

                    break;
            }

            // Any kind with no case above, including Collection, returns an empty string, so Dump
            // would write just "key: " for it.
            return text.ToString();
        }

        /// <summary>
        /// Gets the collection as string.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="list">The list.</param>
        /// <param name="tabNumber"></param>
        /// <returns></returns>
        private string GetCollectionAsString(string key, IList<IReadOnlyDictionary<string, IppAttributeValue>> list, int tabNumber)
        {
            // The key line sits at the current depth and its entries one tab deeper. A nested
            // collection is called with tabNumber + 1, so its own key line lands at that same
            // deeper level.
            var tabsText = tabNumber > 0 ? new string('\t', tabNumber) : string.Empty;
            var nextTabsText = tabsText + "\t";
            var text = new StringBuilder();
            // The key line ends with a space after the colon and carries no values. The children
            // follow on their own lines.
            text.AppendLine($"{tabsText}{key}: ");

            // Entries from every member of the collection array are listed under the one key line
            // with no separator, so two members' entries run together.
            foreach (var items in list)
            {
                foreach (var item in items)
                {
                    if (item.Value.Kind == IppAttributeValueKind.Collection)
                    {
                        var val = GetCollectionAsString(item.Key, item.Value.GetCollectionArray(), tabNumber + 1);
                        // The nested text already ends with a newline, so AppendLine leaves an
                        // empty line after each nested collection. Example: "media-col: ",
                        // "\tmedia-size: ", "\t\tx-dimension: 21000", "", "\tmedia-type:
                        // stationery".
                        text.AppendLine(val);
                    }
                    else
                    {
                        var val = GetIppValueAsString(item.Value);
                        text.AppendLine($"{nextTabsText}{item.Key}: {val}");
                    }
                }
            }

            // The result always ends with a newline, which is why Dump appends it without adding
            // one.
            return text.ToString();
        }
    }
}
