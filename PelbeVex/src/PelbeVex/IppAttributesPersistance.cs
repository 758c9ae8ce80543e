/*
 * Stores and reloads a printer's IPP attribute dictionary as a JSON file, and answers lookups
 * against such a dictionary in memory. Saving and reading both locate the file by combining the
 * folder the queue helper returns for the printer with one fixed file name. Both also use one
 * shared set of serializer options. The converter on those options writes each IppAttributeValue
 * as an object with a numeric Kind and, for every non-marker kind, a Values array. On read it
 * checks that shape strictly and rebuilds values through the WinRT factory methods, recursing into
 * collections with a depth counter. Save and read catch their failures and return false or null
 * instead of throwing.
 */
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using RalbeTia;

namespace PelbeVex
{
    /// <summary>
    /// The class holds no mutable state beyond its injected collaborators and the static options,
    /// so one instance can serve calls for any number of printers.
    /// </summary>
    public class IppAttributesPersistance : IIppAttributesPersistance
    {
        /// <summary>
        /// A bare file name, not a full path. It only becomes a location after being combined with
        /// the per-printer folder, so each printer gets its own file of this name.
        /// </summary>
        private const string IppAttributesFilePath = "job_creation_attributes.json";

        /// <summary>
        /// One number used twice: as the JSON nesting limit on the options and as the converter's
        /// own limit on collection levels. The two count differently. Each collection level adds an
        /// attribute object, a Values array and a member object to the JSON, so the JSON limit of
        /// 64 can be reached after about twenty collection levels, well before the converter's
        /// counter gets to 64.
        /// </summary>
        private const int IppAttributeJsonMaxDepth = 64;

        /// <summary>
        /// Built once and shared by every instance and by both directions, so saving and reading
        /// agree on the converter. System.Text.Json locks options after first use, and nothing here
        /// changes them afterwards.
        /// </summary>
        private static readonly JsonSerializerOptions IppAttributeJsonSerializerOptions =
            CreateIppAttributeJsonSerializerOptions();

        /// <summary>
        /// All serialization, file, path and string work goes through these injected interfaces
        /// rather than the static framework APIs; the constructor rejects null for each.
        /// </summary>
        private readonly IJsonSerializerWrapper _jsonSerializer;
        private readonly IFileSystemManager _fileManager;
        private readonly IPSALogger _log;
        private readonly IStringWrapper _string;
        private readonly IQueueHelper _queueHelper;
        private readonly IPathWrapper _pathWrapper;

        public IppAttributesPersistance(
            IJsonSerializerWrapper jsonSerializer,
            IFileSystemManager fileManager,
            IPSALogger log,
            IStringWrapper stringWrapper,
            IPathWrapper pathWrapper,
            IQueueHelper queueHelper)
        {
            // Each dependency is checked here so later methods can call them without null checks;
            // a null argument fails construction with that parameter's name.
            _jsonSerializer = jsonSerializer ?? throw new ArgumentNullException(nameof(jsonSerializer));
            _fileManager = fileManager ?? throw new ArgumentNullException(nameof(fileManager));
            _log = log ?? throw new ArgumentNullException(nameof(log));
            _string = stringWrapper ?? throw new ArgumentNullException(nameof(stringWrapper));
            _pathWrapper = pathWrapper ?? throw new ArgumentNullException(nameof(pathWrapper));
            _queueHelper = queueHelper ?? throw new ArgumentNullException(nameof(queueHelper));
        }

        /// <summary>
        /// Writes the whole dictionary as one JSON object keyed by attribute name and hands the
        /// text to the file manager. Returns false instead of throwing for a blank name, a null
        /// dictionary, or any failure while serializing, resolving the path or writing. For
        /// example, a dictionary entry whose value is null makes the converter throw; the catch
        /// below ends the call with false, and nothing is written.
        /// </summary>
        public bool SaveIPPAttributes(IDictionary<string, IppAttributeValue> ippAttributes, string printerName)
        {
            if (_string.IsNullOrWhiteSpace(printerName))
            {
                _log.W("Printer name is null or whitespace.");
                return false;
            }

            if (ippAttributes == null)
            {
                _log.W("IPP attributes dictionary is null.");
                return false;
            }

            try
            {
                // Serialization runs before the path is built or anything is written, so an
                // attribute the converter rejects never reaches the file manager.
                string json = _jsonSerializer.Serialize(ippAttributes, IppAttributeJsonSerializerOptions);
                var printerPath = _queueHelper.GetPath(printerName);
                // Reading builds the path the same way, and the two must stay identical for a
                // saved file to be found again.
                var filePath = _pathWrapper.Combine(printerPath, IppAttributesFilePath);

                _fileManager.WriteAllText(filePath, json);
                return true;
            }
            catch (Exception ex)
            {
                // Catching every exception keeps the method's contract to a bool: path, serializer
                // and file errors all end here with false.
                _log.E($"Error saving IPP attributes for printer '{printerName}'.", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the dictionary saved by SaveIPPAttributes, or null for a blank name, a missing
        /// file or any error while resolving, reading or parsing. Callers get null in all these
        /// cases and cannot tell them apart from the return value alone.
        /// </summary>
        public IDictionary<string, IppAttributeValue> ReadIPPAttributes(string printerName)
        {
            if (_string.IsNullOrWhiteSpace(printerName))
            {
                _log.W("Printer name is null or whitespace.");
                return null;
            }

            try
            {
                var printerPath = _queueHelper.GetPath(printerName);
                var filePath = _pathWrapper.Combine(printerPath, IppAttributesFilePath);

                // A missing file returns null here without reaching the deserializer.
                if (!_fileManager.Exists(filePath))
                {
                    _log.W($"File not found: {filePath}");
                    return null;
                }

                string json = _fileManager.ReadAllText(filePath);
                // The converter validates every value strictly, so one malformed attribute rejects
                // the whole file rather than just that attribute. A JSON literal null at the root
                // deserializes to a null dictionary. It is turned into an exception here so it
                // takes the same catch path, and the caller still gets null.
                return _jsonSerializer.Deserialize<IDictionary<string, IppAttributeValue>>(
                           json,
                           IppAttributeJsonSerializerOptions)
                       ?? throw new JsonException("The persisted IPP attributes JSON root cannot be null.");
            }
            catch (Exception ex)
            {
                _log.E($"Error reading IPP attributes for printer '{printerName}'.", ex);
                return null;
            }
        }

        /// <summary>
        /// Looks up one attribute and returns its collection entries as a new list of read-only
        /// maps, one per collection value. Null comes back when the name is blank, the dictionary
        /// is null, the attribute is missing or null, or its kind is anything other than
        /// Collection, so callers must check for null before indexing.
        /// </summary>
        public IList<IReadOnlyDictionary<string, IppAttributeValue>> GetIppCollection(IDictionary<string, IppAttributeValue> ippAttributes, string attribute)
        {
            if (_string.IsNullOrWhiteSpace(attribute) || ippAttributes == null)
            {
                _log.E("Attribute name is null or whitespace, or ippAttributes dictionary is null.");
                return null;
            }

            if (ippAttributes.TryGetValue(attribute, out var value))
            {
                if (value == null || value.Kind != IppAttributeValueKind.Collection)
                {
                    _log.E($"Attribute is not an IPP collection: {attribute}");
                    return null;
                }

                // ToList builds a new List, so adding or removing items in the returned list does
                // not change what the attribute value holds.
                return value.GetCollectionArray().ToList();
            }

            _log.E($"Attribute not found: {attribute}");
            return null;
        }

        /// <summary>
        /// Answers whether the named attribute, when its kind equals expectedKind, holds the given
        /// value among its elements. The kind check comes first: asking with the wrong kind is a
        /// plain false with no _log.E call. A value of the wrong CLR type for the kind is a false
        /// that goes through the matching helper's _log.E path. For example, an Integer attribute
        /// holding 1 and 2 gives true for a boxed 2, but false for 2L, because the helper's type
        /// test wants an int.
        /// </summary>
        public bool IppAttributeValueExist(IDictionary<string, IppAttributeValue> ippAttributes, string attribute, IppAttributeValueKind expectedKind, object value)
        {
            // A null value could never pass any helper's type test, and it is turned away here
            // before the dictionary is touched.
            if (_string.IsNullOrWhiteSpace(attribute) || value == null)
            {
                _log.E("Attribute name is null or whitespace, or value is null.");
                return false;
            }

            if (ippAttributes == null)
            {
                _log.E("IPP attributes dictionary is null.");
                return false;
            }

            if (ippAttributes.TryGetValue(attribute, out var ippValue))
            {
                if (ippValue == null || ippValue.Kind != expectedKind)
                {
                    return false;
                }

                // Each kind reads its elements through its own typed getter, and kinds with the
                // same CLR element type share a helper: Enum with Integer, NameWithLanguage with
                // TextWithLanguage, and the string-like kinds with StringValueExists.
                switch (ippValue.Kind)
                {
                    case IppAttributeValueKind.Integer:
                        return IntValueExists(ippValue.GetIntegerArray(), value);
                    case IppAttributeValueKind.Boolean:
                        return BooleanValueExists(ippValue.GetBooleanArray(), value);
                    case IppAttributeValueKind.Enum:
                        return IntValueExists(ippValue.GetEnumArray(), value);
                    case IppAttributeValueKind.OctetString:
                        return OctetStringValueExists(ippValue.GetOctetStringArray(), value);
                    case IppAttributeValueKind.DateTime:
                        return DateTimeValueExists(ippValue.GetDateTimeArray(), value);
                    case IppAttributeValueKind.Resolution:
                        return ResolutionValueExists(ippValue.GetResolutionArray(), value);
                    case IppAttributeValueKind.RangeOfInteger:
                        return RangeOfIntegerValueExists(ippValue.GetRangeOfIntegerArray(), value);
                    case IppAttributeValueKind.TextWithLanguage:
                        return TextWithLanguageValueExists(ippValue.GetTextWithLanguageArray(), value);
                    case IppAttributeValueKind.NameWithLanguage:
                        return TextWithLanguageValueExists(ippValue.GetNameWithLanguageArray(), value);
                    case IppAttributeValueKind.TextWithoutLanguage:
                        return StringValueExists(ippValue.GetTextWithoutLanguageArray(), value);
                    case IppAttributeValueKind.NameWithoutLanguage:
                        return StringValueExists(ippValue.GetNameWithoutLanguageArray(), value);
                    case IppAttributeValueKind.Keyword:
                        return StringValueExists(ippValue.GetKeywordArray(), value);
                    case IppAttributeValueKind.Uri:
                        return UriValueExists(ippValue.GetUriArray(), value);
                    case IppAttributeValueKind.UriSchema:
                        return StringValueExists(ippValue.GetUriSchemaArray(), value);
                    case IppAttributeValueKind.Charset:
                        return StringValueExists(ippValue.GetCharsetArray(), value);
                    case IppAttributeValueKind.NaturalLanguage:
                        return StringValueExists(ippValue.GetNaturalLanguageArray(), value);
                    case IppAttributeValueKind.MimeMediaType:
                        return StringValueExists(ippValue.GetMimeMediaTypeArray(), value);
                    // Collection and the marker kinds Unsupported, Unknown and NoValue have no
                    // case here. Asking about them lands in this branch and returns false even
                    // when the attribute exists with that kind.
                    default:
                        _log.E($"Unsupported IppAttributeValueKind: {ippValue.Kind}");
                        return false;
                }
            }

            // A missing attribute is a plain false with no _log.E call, unlike the argument errors
            // above.
            return false;
        }

        /// <summary>
        /// Returns true when the list holds the given bool; a value of any other type goes to
        /// _log.E and counts as absent.
        /// </summary>
        private bool BooleanValueExists(IList<bool> values, object value)
        {
            if (value is bool boolVal)
            {
                return values.Contains(boolVal);
            }

            _log.E($"Value is not of type bool: {value}");
            return false;
        }

        /// <summary>
        /// Used for both Integer and Enum attributes, since both arrive as lists of int. The value
        /// must be a boxed int exactly, so a long, a short or an enum member with the same number
        /// fails the type test.
        /// </summary>
        private bool IntValueExists(IList<int> values, object value)
        {

            if (value is int intVal)
            {
                return values.Contains(intVal);
            }

            _log.E($"Value is not of type int: {value}");
            return false;

        }

        /// <summary>
        /// Matching uses the list's Contains with default string equality, which is ordinal and
        /// case-sensitive, so a keyword spelled in different case counts as absent.
        /// </summary>
        private bool StringValueExists(IList<string> values, object value)
        {
            if (value is string stringValue)
            {
                return values.Contains(stringValue);
            }

            _log.E($"Value is not of type string: {value}");
            return false;
        }

        /// <summary>
        /// DateTimeOffset equality compares instants, not offsets, so the same moment given with a
        /// different offset still matches.
        /// </summary>
        private bool DateTimeValueExists(IList<DateTimeOffset> values, object value)
        {
            if (value is DateTimeOffset dateTimeValue)
            {
                return values.Contains(dateTimeValue);
            }

            _log.E($"Value is not of type DateTimeOffset: {value}");
            return false;
        }
        /// <summary>
        /// A match is either the same Uri instance or an item whose AbsoluteUri text equals the
        /// value's, ignoring case, so case differences anywhere in the text, including the path,
        /// are ignored. A null item yields a null text and never matches a value.
        /// </summary>
        private bool UriValueExists(IList<Uri> values, object value)
        {
            if (value is Uri uriValue)
            {
                // Compare absolute URI text so equivalent Uri instances match.
                return values.Any(item => item == uriValue || string.Equals(item?.AbsoluteUri, uriValue.AbsoluteUri, StringComparison.OrdinalIgnoreCase));
            }

            _log.E($"Value is not of type Uri: {value}");
            return false;
        }

        /// <summary>
        /// Compares buffers by content rather than by reference: an item matches when it is
        /// non-null and its bytes equal the value's. Each ToArray copies a buffer into a new byte
        /// array, so for every same-length item both buffers are copied again, and the cost grows
        /// with list size times buffer length.
        /// </summary>
        private bool OctetStringValueExists(IList<Windows.Storage.Streams.IBuffer> values, object value)
        {
            if (value is Windows.Storage.Streams.IBuffer bufferValue)
            {
                // Compare buffer length first to avoid extracting byte arrays of different sizes.
                return values.Any(item => item != null && item.Length == bufferValue.Length && item.ToArray().SequenceEqual(bufferValue.ToArray()));
            }

            _log.E($"Value is not of type IBuffer: {value}");
            return false;
        }

        /// <summary>
        /// Matches on all three of width, height and unit, so 600 by 600 in one unit does not match
        /// 600 by 600 in the other. Null items are skipped rather than dereferenced.
        /// </summary>
        private bool ResolutionValueExists(IList<IppResolution> values, object value)
        {
            if (value is IppResolution resolutionValue)
            {
                return values.Any(item => item != null && item.Width == resolutionValue.Width &&
                                          item.Height == resolutionValue.Height &&
                                          item.Unit == resolutionValue.Unit);
            }

            _log.E($"Value is not of type IppResolution: {value}");
            return false;
        }

        /// <summary>
        /// A range matches only when both ends are equal. Containment is not tested, so asking
        /// about 1 to 10 against a stored 1 to 100 gives false.
        /// </summary>
        private bool RangeOfIntegerValueExists(IList<IppIntegerRange> values, object value)
        {
            if (value is IppIntegerRange rangeValue)
            {
                return values.Any(item => item != null && item.Start == rangeValue.Start && item.End == rangeValue.End);
            }

            _log.E($"Value is not of type IppIntegerRange: {value}");
            return false;
        }

        /// <summary>
        /// Registering the converter makes the serializer use it for every IppAttributeValue,
        /// including each dictionary value. The dictionary itself stays with the built-in
        /// converter, so the file root is a plain JSON object keyed by attribute name.
        /// </summary>
        private static JsonSerializerOptions CreateIppAttributeJsonSerializerOptions()
        {
            return new JsonSerializerOptions
            {
                MaxDepth = IppAttributeJsonMaxDepth,
                Converters =
                {
                    new IppAttributeValueJsonConverter(IppAttributeJsonMaxDepth)
                }
            };
        }

        /// <summary>
        /// Used for both the text and name kinds with language. The string wrapper is given
        /// OrdinalIgnoreCase for the language and Ordinal for the text. Under those comparisons,
        /// 'en-US' with 'Hello' matches 'en-us' with 'Hello', but not 'en-US' with 'hello'.
        /// </summary>
        private bool TextWithLanguageValueExists(IList<IppTextWithLanguage> values, object value)
        {
            if (value is IppTextWithLanguage textValue)
            {
                return values.Any(item => item != null &&
                                          _string.Equals(item.Language, textValue.Language, StringComparison.OrdinalIgnoreCase) &&
                                          _string.Equals(item.Value, textValue.Value, StringComparison.Ordinal));
            }

            _log.E($"Value is not of type IppTextWithLanguage: {value}");
            return false;
        }

        /// <summary>
        /// Maps one IppAttributeValue to and from an object holding Kind and, for non-marker kinds,
        /// Values. It recurses for collections, whose Values hold objects that map attribute names
        /// to nested attribute objects. Reading is strict: unknown or repeated properties, wrong
        /// JSON token kinds and out-of-range numbers all raise JsonException, so input must follow
        /// the same shapes Write produces.
        /// </summary>
        private sealed class IppAttributeValueJsonConverter : JsonConverter<IppAttributeValue>
        {
            /// <summary>
            /// Property names for both directions. Write emits them and Read matches them exactly
            /// and case-sensitively, so renaming one makes existing files unreadable.
            /// </summary>
            private const string KindPropertyName = "Kind";
            private const string ValuesPropertyName = "Values";
            private const string WidthPropertyName = "Width";
            private const string HeightPropertyName = "Height";
            private const string UnitPropertyName = "Unit";
            private const string StartPropertyName = "Start";
            private const string EndPropertyName = "End";
            private const string LanguagePropertyName = "Language";
            private const string ValuePropertyName = "Value";

            /// <summary>
            /// Counts collection levels only, not JSON nesting: the top value is level 0 and each
            /// Collection step adds one.
            /// </summary>
            private readonly int _maxDepth;

            public IppAttributeValueJsonConverter(int maxDepth)
            {
                _maxDepth = maxDepth;
            }

            /// <summary>
            /// Returning true makes the serializer pass JSON null tokens to Read and null values to
            /// Write instead of handling them itself, so both can reject them explicitly. A
            /// dictionary entry with a null value therefore fails the whole save or read.
            /// </summary>
            public override bool HandleNull => true;

            public override IppAttributeValue Read(
                ref Utf8JsonReader reader,
                Type typeToConvert,
                JsonSerializerOptions options)
            {
                if (reader.TokenType == JsonTokenType.Null)
                {
                    throw new JsonException("An IPP attribute value cannot be null.");
                }

                // ParseValue consumes exactly this one value from the reader. The document is
                // disposed once the element tree has been turned into WinRT values, so no
                // JsonElement is kept past this call.
                using var document = JsonDocument.ParseValue(ref reader);
                return ReadAttributeValue(document.RootElement, depth: 0);
            }

            /// <summary>
            /// Turns one attribute object into a WinRT value in three steps: depth check, shape
            /// check, then building it through the factory method for its kind. Collections come
            /// back here through GetCollections at depth plus one.
            /// </summary>
            private IppAttributeValue ReadAttributeValue(JsonElement root, int depth)
            {
                EnsureDepth(depth);

                if (root.ValueKind != JsonValueKind.Object)
                {
                    throw new JsonException("An IPP attribute value must be a JSON object.");
                }

                // Kind is read before the property scan because ValidateProperties needs it to
                // decide whether Values must or must not be present.
                var kind = GetKind(root);
                ValidateProperties(root, kind);

                try
                {
                    // Scalar kinds read their elements inline with JsonElement getters. For
                    // example, Integer with Values [1, 2] gives the int array {1, 2} for
                    // CreateIntegerArray, while 1.5 or a number past Int32 range makes GetInt32
                    // throw FormatException, which is mapped below.
                    return kind switch
                    {
                        IppAttributeValueKind.Unsupported => IppAttributeValue.CreateUnsupported(),
                        IppAttributeValueKind.Unknown => IppAttributeValue.CreateUnknown(),
                        IppAttributeValueKind.NoValue => IppAttributeValue.CreateNoValue(),
                        IppAttributeValueKind.Integer => IppAttributeValue.CreateIntegerArray(
                            GetValues(root).EnumerateArray().Select(value => value.GetInt32()).ToArray()),
                        IppAttributeValueKind.Boolean => IppAttributeValue.CreateBooleanArray(
                            GetValues(root).EnumerateArray().Select(value => value.GetBoolean()).ToArray()),
                        IppAttributeValueKind.Enum => IppAttributeValue.CreateEnumArray(
                            GetValues(root).EnumerateArray().Select(value => value.GetInt32()).ToArray()),
                        IppAttributeValueKind.OctetString => IppAttributeValue.CreateOctetStringArray(
                            GetValues(root).EnumerateArray()
                                .Select(value => value.GetBytesFromBase64().AsBuffer())
                                .ToArray()),
                        IppAttributeValueKind.DateTime => IppAttributeValue.CreateDateTimeArray(
                            GetValues(root).EnumerateArray().Select(value => value.GetDateTimeOffset()).ToArray()),
                        IppAttributeValueKind.Resolution => IppAttributeValue.CreateResolutionArray(
                            GetResolutions(GetValues(root))),
                        IppAttributeValueKind.RangeOfInteger => IppAttributeValue.CreateRangeOfIntegerArray(
                            GetRanges(GetValues(root))),
                        IppAttributeValueKind.Collection => IppAttributeValue.CreateCollectionArray(
                            GetCollections(GetValues(root), depth + 1)),
                        IppAttributeValueKind.TextWithLanguage => IppAttributeValue.CreateTextWithLanguageArray(
                            GetTexts(GetValues(root))),
                        IppAttributeValueKind.NameWithLanguage => IppAttributeValue.CreateNameWithLanguageArray(
                            GetTexts(GetValues(root))),
                        IppAttributeValueKind.TextWithoutLanguage => IppAttributeValue.CreateTextWithoutLanguageArray(
                            GetStrings(GetValues(root))),
                        IppAttributeValueKind.NameWithoutLanguage => IppAttributeValue.CreateNameWithoutLanguageArray(
                            GetStrings(GetValues(root))),
                        IppAttributeValueKind.Keyword => IppAttributeValue.CreateKeywordArray(
                            GetStrings(GetValues(root))),
                        IppAttributeValueKind.Uri => IppAttributeValue.CreateUriArray(
                            GetUris(GetValues(root))),
                        IppAttributeValueKind.UriSchema => IppAttributeValue.CreateUriSchemaArray(
                            GetStrings(GetValues(root))),
                        IppAttributeValueKind.Charset => IppAttributeValue.CreateCharsetArray(
                            GetStrings(GetValues(root))),
                        IppAttributeValueKind.NaturalLanguage => IppAttributeValue.CreateNaturalLanguageArray(
                            GetStrings(GetValues(root))),
                        IppAttributeValueKind.MimeMediaType => IppAttributeValue.CreateMimeMediaArray(
                            GetStrings(GetValues(root))),
                        _ => throw new JsonException($"Unsupported IPP attribute value kind: {kind}.")
                    };
                }
                catch (InvalidOperationException exception)
                {
                    // The JsonElement getters raise InvalidOperationException when the token is
                    // the wrong kind, such as a string where a number belongs. It is rewrapped so
                    // callers only ever see JsonException, with the original kept as the inner
                    // exception.
                    throw new JsonException(
                        $"The {kind} IPP attribute value contains an invalid JSON value.",
                        exception);
                }
                catch (FormatException exception)
                {
                    // Bad Base64, unparsable dates and numbers outside Int32 range fail with
                    // FormatException.
                    throw new JsonException(
                        $"The {kind} IPP attribute value contains an invalid formatted value.",
                        exception);
                }
                catch (ArgumentException exception)
                {
                    // ArgumentException raised while building the values is mapped the same way.
                    throw new JsonException($"The {kind} IPP attribute value is invalid.", exception);
                }
            }

            /// <summary>
            /// Entry point for each value. Nested collection members recurse through
            /// WriteAttributeValue and never pass back through this method.
            /// </summary>
            public override void Write(
                Utf8JsonWriter writer,
                IppAttributeValue value,
                JsonSerializerOptions options)
            {
                if (value == null)
                {
                    throw new JsonException("An IPP attribute value cannot be null.");
                }

                WriteAttributeValue(writer, value, depth: 0);
            }

            /// <summary>
            /// Writes Kind as its number, then the Values array for every non-marker kind,
            /// mirroring the checks in ValidateProperties so each written object reads back.
            /// </summary>
            private void WriteAttributeValue(Utf8JsonWriter writer, IppAttributeValue value, int depth)
            {
                EnsureDepth(depth);
                writer.WriteStartObject();
                // This number is what GetKind reads back and checks with Enum.IsDefined, so files
                // depend on the numeric values of IppAttributeValueKind.
                writer.WriteNumber(KindPropertyName, (int)value.Kind);

                switch (value.Kind)
                {
                    // Marker kinds carry no data. Leaving out Values matches the read rule that
                    // forbids it for them.
                    case IppAttributeValueKind.Unsupported:
                    case IppAttributeValueKind.Unknown:
                    case IppAttributeValueKind.NoValue:
                        break;
                    case IppAttributeValueKind.Integer:
                        WriteIntegerValues(writer, value.GetIntegerArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.Boolean:
                        WriteBooleanValues(writer, value.GetBooleanArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.Enum:
                        WriteIntegerValues(writer, value.GetEnumArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.OctetString:
                        WriteOctetStringValues(writer, value.GetOctetStringArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.DateTime:
                        WriteDateTimeValues(writer, value.GetDateTimeArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.Resolution:
                        WriteResolutionValues(writer, value.GetResolutionArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.RangeOfInteger:
                        WriteRangeValues(writer, value.GetRangeOfIntegerArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.Collection:
                        // Collections go through GetCollectionValues so a WinRT enumeration
                        // failure becomes a JsonException, and their members are written one level
                        // deeper.
                        WriteCollectionValues(writer, GetCollectionValues(value), depth + 1);
                        break;
                    case IppAttributeValueKind.TextWithLanguage:
                        WriteTextValues(writer, value.GetTextWithLanguageArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.NameWithLanguage:
                        WriteTextValues(writer, value.GetNameWithLanguageArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.TextWithoutLanguage:
                        WriteStringValues(writer, value.GetTextWithoutLanguageArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.NameWithoutLanguage:
                        WriteStringValues(writer, value.GetNameWithoutLanguageArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.Keyword:
                        WriteStringValues(writer, value.GetKeywordArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.Uri:
                        WriteUriValues(writer, value.GetUriArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.UriSchema:
                        WriteStringValues(writer, value.GetUriSchemaArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.Charset:
                        WriteStringValues(writer, value.GetCharsetArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.NaturalLanguage:
                        WriteStringValues(writer, value.GetNaturalLanguageArray(), value.Kind);
                        break;
                    case IppAttributeValueKind.MimeMediaType:
                        WriteStringValues(writer, value.GetMimeMediaTypeArray(), value.Kind);
                        break;
                    default:
                        // Any kind outside the cases above stops the write instead of producing an
                        // object that Read would reject.
                        throw new JsonException($"Unsupported IPP attribute value kind: {value.Kind}.");
                }

                writer.WriteEndObject();
            }

            /// <summary>
            /// Wraps the COMException from GetCollectionArray in a JsonException, keeping the
            /// original as the inner exception, so a save reports it like any other serialization
            /// error.
            /// </summary>
            private static IList<IReadOnlyDictionary<string, IppAttributeValue>> GetCollectionValues(
                IppAttributeValue value)
            {
                try
                {
                    return value.GetCollectionArray();
                }
                catch (COMException exception)
                {
                    throw new JsonException(
                        "The Windows Runtime could not enumerate an IPP collection value. Nested marker values are not supported by the collection projection.",
                        exception);
                }
            }

            /// <summary>
            /// Throws once depth reaches the limit, so with 64 the levels 0 through 63 are allowed.
            /// Read and write both call it before touching a value.
            /// </summary>
            private void EnsureDepth(int depth)
            {
                if (depth >= _maxDepth)
                {
                    throw new JsonException(
                        $"The IPP attribute value exceeds the configured maximum depth of {_maxDepth}.");
                }
            }

            /// <summary>
            /// Kind must exist, be an integer that fits Int32 and name a defined member. A string,
            /// 2.5 and an undefined number all give the same exception.
            /// </summary>
            private static IppAttributeValueKind GetKind(JsonElement root)
            {
                if (!root.TryGetProperty(KindPropertyName, out JsonElement kindElement)
                    || !kindElement.TryGetInt32(out int kindValue)
                    || !Enum.IsDefined(typeof(IppAttributeValueKind), kindValue))
                {
                    throw new JsonException("The IPP attribute value has an invalid kind.");
                }

                return (IppAttributeValueKind)kindValue;
            }

            /// <summary>
            /// Allows only Kind and Values, each at most once, then ties Values to the kind: it is
            /// forbidden for markers and required for all others. Names are matched exactly, so
            /// 'kind' in lower case counts as an unsupported property.
            /// </summary>
            private static void ValidateProperties(JsonElement root, IppAttributeValueKind kind)
            {
                bool hasKind = false;
                bool hasValues = false;

                // Walking every property, rather than looking up the two names, is what catches
                // extra and repeated properties that a lookup would pass over.
                foreach (var property in root.EnumerateObject())
                {
                    if (property.NameEquals(KindPropertyName))
                    {
                        if (hasKind)
                        {
                            throw new JsonException(
                                "An IPP attribute value contains more than one kind property.");
                        }

                        hasKind = true;
                        continue;
                    }

                    if (property.NameEquals(ValuesPropertyName))
                    {
                        if (hasValues)
                        {
                            throw new JsonException(
                                "An IPP attribute value contains more than one values property.");
                        }

                        hasValues = true;
                        continue;
                    }

                    throw new JsonException(
                        $"The IPP attribute value contains an unsupported property: '{property.Name}'.");
                }

                if (!hasKind)
                {
                    throw new JsonException("The IPP attribute value is missing its kind property.");
                }

                if (IsMarkerKind(kind) && hasValues)
                {
                    throw new JsonException(
                        $"The {kind} IPP attribute value cannot contain a values property.");
                }

                // An empty Values array passes here; only its absence is rejected, so a non-marker
                // kind with no elements goes on to its factory method.
                if (!IsMarkerKind(kind) && !hasValues)
                {
                    throw new JsonException(
                        $"The {kind} IPP attribute value is missing its values array. Legacy IPP payloads without values cannot be reconstructed.");
                }
            }

            /// <summary>
            /// These three are the only kinds written and read without a Values property.
            /// </summary>
            private static bool IsMarkerKind(IppAttributeValueKind kind)
            {
                return kind == IppAttributeValueKind.Unsupported
                    || kind == IppAttributeValueKind.Unknown
                    || kind == IppAttributeValueKind.NoValue;
            }

            /// <summary>
            /// Besides presence, this requires an array, so Values given as an object or a number
            /// fails here.
            /// </summary>
            private static JsonElement GetValues(JsonElement root)
            {
                if (!root.TryGetProperty(ValuesPropertyName, out JsonElement values)
                    || values.ValueKind != JsonValueKind.Array)
                {
                    throw new JsonException("The IPP attribute value is missing its values array.");
                }

                return values;
            }

            /// <summary>
            /// Each element must be an object with exactly Width, Height and Unit as Int32 numbers,
            /// and Unit must be a defined IppResolutionUnit. Unit is read and checked before width
            /// and height are read.
            /// </summary>
            private static IppResolution[] GetResolutions(JsonElement values)
            {
                return values.EnumerateArray()
                    .Select(value =>
                    {
                        ValidateObjectProperties(value, WidthPropertyName, HeightPropertyName, UnitPropertyName);
                        int unit = GetRequiredInt32(value, UnitPropertyName);
                        if (!Enum.IsDefined(typeof(IppResolutionUnit), unit))
                        {
                            throw new JsonException("The IPP resolution contains an invalid 'Unit' property.");
                        }

                        return new IppResolution(
                            GetRequiredInt32(value, WidthPropertyName),
                            GetRequiredInt32(value, HeightPropertyName),
                            (IppResolutionUnit)unit);
                    })
                    .ToArray();
            }

            /// <summary>
            /// Each element must be an object holding exactly Start and End as Int32 numbers. The
            /// code here checks no ordering between them, so Start 10 with End 1 gets past these
            /// checks.
            /// </summary>
            private static IppIntegerRange[] GetRanges(JsonElement values)
            {
                return values.EnumerateArray()
                    .Select(value =>
                    {
                        ValidateObjectProperties(value, StartPropertyName, EndPropertyName);
                        return new IppIntegerRange(
                            GetRequiredInt32(value, StartPropertyName),
                            GetRequiredInt32(value, EndPropertyName));
                    })
                    .ToArray();
            }

            /// <summary>
            /// Each element must hold exactly Language and Value as JSON strings; the same reader
            /// serves both the text and name kinds.
            /// </summary>
            private static IppTextWithLanguage[] GetTexts(JsonElement values)
            {
                return values.EnumerateArray()
                    .Select(value =>
                    {
                        ValidateObjectProperties(value, LanguagePropertyName, ValuePropertyName);
                        return new IppTextWithLanguage(
                            GetRequiredString(value, LanguagePropertyName),
                            GetRequiredString(value, ValuePropertyName));
                    })
                    .ToArray();
            }

            /// <summary>
            /// Only JSON strings are accepted; a number such as 5 is not turned into '5', and the
            /// whole value fails instead.
            /// </summary>
            private static string[] GetStrings(JsonElement values)
            {
                return values.EnumerateArray()
                    .Select(value =>
                    {
                        if (value.ValueKind != JsonValueKind.String)
                        {
                            throw new JsonException("The IPP attribute value contains a non-string value.");
                        }

                        return value.GetString()
                            ?? throw new JsonException("The IPP attribute value contains a null string value.");
                    })
                    .ToArray();
            }

            /// <summary>
            /// Reuses GetStrings for the type checks, then parses each string as absolute or
            /// relative. A relative string such as 'queue/1' is accepted, which fits the
            /// OriginalString text the writer stores.
            /// </summary>
            private static Uri[] GetUris(JsonElement values)
            {
                return GetStrings(values)
                    .Select(value =>
                    {
                        if (!Uri.TryCreate(value, UriKind.RelativeOrAbsolute, out Uri uri))
                        {
                            throw new JsonException($"The IPP attribute value contains an invalid URI: '{value}'.");
                        }

                        return uri;
                    })
                    .ToArray();
            }

            /// <summary>
            /// Builds one list of name/value pairs per collection element, reading each member
            /// through ReadAttributeValue at the given depth, which the caller has already raised
            /// by one. Member order follows the JSON object, and duplicate names are checked
            /// ordinally, so 'a' and 'A' are two distinct members.
            /// </summary>
            private List<List<KeyValuePair<string, IppAttributeValue>>> GetCollections(
                JsonElement values,
                int depth)
            {
                var collections =
                    new List<List<KeyValuePair<string, IppAttributeValue>>>(values.GetArrayLength());
                // Only labels error messages with the position of the failing collection.
                int index = 0;

                foreach (var collectionElement in values.EnumerateArray())
                {
                    if (collectionElement.ValueKind != JsonValueKind.Object)
                    {
                        throw new JsonException($"IPP collection value at index {index} must be a JSON object.");
                    }

                    var attributes = new List<KeyValuePair<string, IppAttributeValue>>();
                    var names = new HashSet<string>(StringComparer.Ordinal);

                    foreach (var property in collectionElement.EnumerateObject())
                    {
                        // Add returns false for a name already seen in this same collection; names
                        // may repeat across different collection elements, since the set is
                        // rebuilt for each.
                        if (!names.Add(property.Name))
                        {
                            throw new JsonException(
                                $"IPP collection value at index {index} contains a duplicate attribute: '{property.Name}'.");
                        }

                        attributes.Add(new KeyValuePair<string, IppAttributeValue>(
                            property.Name,
                            ReadAttributeValue(property.Value, depth)));
                    }

                    collections.Add(attributes);
                    index++;
                }

                return collections;
            }

            /// <summary>
            /// Requires an object whose property is a number that fits Int32. A missing property, a
            /// string, or 3000000000 all fail with the same message naming the property.
            /// </summary>
            private static int GetRequiredInt32(JsonElement value, string propertyName)
            {
                if (value.ValueKind != JsonValueKind.Object
                    || !value.TryGetProperty(propertyName, out JsonElement property)
                    || !property.TryGetInt32(out int result))
                {
                    throw new JsonException(
                        $"The IPP attribute value is missing a valid '{propertyName}' property.");
                }

                return result;
            }

            /// <summary>
            /// Demands exactly the two or three named properties, each once, in any order. Passing
            /// null for the third makes it a two-property check, which is how ranges and texts use
            /// it.
            /// </summary>
            private static void ValidateObjectProperties(
                JsonElement value,
                string firstPropertyName,
                string secondPropertyName,
                string thirdPropertyName = null)
            {
                if (value.ValueKind != JsonValueKind.Object)
                {
                    throw new JsonException("The IPP attribute value contains a non-object structured value.");
                }

                bool hasFirstProperty = false;
                bool hasSecondProperty = false;
                bool hasThirdProperty = false;
                foreach (var property in value.EnumerateObject())
                {
                    if (property.NameEquals(firstPropertyName))
                    {
                        if (hasFirstProperty)
                        {
                            throw new JsonException(
                                $"The IPP attribute value contains more than one '{firstPropertyName}' property.");
                        }

                        hasFirstProperty = true;
                        continue;
                    }

                    if (property.NameEquals(secondPropertyName))
                    {
                        if (hasSecondProperty)
                        {
                            throw new JsonException(
                                $"The IPP attribute value contains more than one '{secondPropertyName}' property.");
                        }

                        hasSecondProperty = true;
                        continue;
                    }

                    if (thirdPropertyName != null && property.NameEquals(thirdPropertyName))
                    {
                        if (hasThirdProperty)
                        {
                            throw new JsonException(
                                $"The IPP attribute value contains more than one '{thirdPropertyName}' property.");
                        }

                        hasThirdProperty = true;
                        continue;
                    }

                    throw new JsonException(
                        $"The IPP attribute value contains an unsupported structured-value property: '{property.Name}'.");
                }

                // For example, a resolution with only Width and Height passes the loop but fails
                // here, because the third name was given and never seen.
                bool hasAllRequiredProperties = hasFirstProperty
                    && hasSecondProperty
                    && (thirdPropertyName == null || hasThirdProperty);
                if (!hasAllRequiredProperties)
                {
                    throw new JsonException(
                        "The IPP attribute value is missing a required structured-value property.");
                }
            }

            /// <summary>
            /// Requires the property to be a JSON string. An empty string is accepted, while null,
            /// numbers or a missing property fail.
            /// </summary>
            private static string GetRequiredString(JsonElement value, string propertyName)
            {
                if (value.ValueKind != JsonValueKind.Object
                    || !value.TryGetProperty(propertyName, out JsonElement property)
                    || property.ValueKind != JsonValueKind.String)
                {
                    throw new JsonException(
                        $"The IPP attribute value is missing a valid '{propertyName}' property.");
                }

                return property.GetString()
                    ?? throw new JsonException(
                        $"The IPP attribute value is missing a valid '{propertyName}' property.");
            }

            /// <summary>
            /// Shared by Integer and Enum, which both expose their elements as int; each element is
            /// written as a JSON number.
            /// </summary>
            private static void WriteIntegerValues(
                Utf8JsonWriter writer,
                IEnumerable<int> values,
                IppAttributeValueKind kind)
            {
                EnsureValues(values, kind);
                WriteValuesStart(writer);
                foreach (int value in values)
                {
                    writer.WriteNumberValue(value);
                }

                writer.WriteEndArray();
            }

            private static void WriteBooleanValues(
                Utf8JsonWriter writer,
                IEnumerable<bool> values,
                IppAttributeValueKind kind)
            {
                EnsureValues(values, kind);
                WriteValuesStart(writer);
                foreach (bool value in values)
                {
                    writer.WriteBooleanValue(value);
                }

                writer.WriteEndArray();
            }

            /// <summary>
            /// Each DateTimeOffset goes out as an ISO 8601 string with its offset, the form
            /// GetDateTimeOffset parses back.
            /// </summary>
            private static void WriteDateTimeValues(
                Utf8JsonWriter writer,
                IEnumerable<DateTimeOffset> values,
                IppAttributeValueKind kind)
            {
                EnsureValues(values, kind);
                WriteValuesStart(writer);
                foreach (DateTimeOffset value in values)
                {
                    writer.WriteStringValue(value);
                }

                writer.WriteEndArray();
            }

            /// <summary>
            /// Each buffer is copied to a byte array and written as Base64, which
            /// GetBytesFromBase64 reverses on read; a null buffer aborts the write.
            /// </summary>
            private static void WriteOctetStringValues(
                Utf8JsonWriter writer,
                IEnumerable<Windows.Storage.Streams.IBuffer> values,
                IppAttributeValueKind kind)
            {
                EnsureValues(values, kind);
                WriteValuesStart(writer);
                foreach (Windows.Storage.Streams.IBuffer value in values)
                {
                    if (value == null)
                    {
                        throw new JsonException($"The {kind} IPP attribute contains a null value.");
                    }

                    writer.WriteBase64StringValue(value.ToArray());
                }

                writer.WriteEndArray();
            }

            /// <summary>
            /// Writes each resolution as an object of Width, Height and numeric Unit, the exact set
            /// GetResolutions requires. An undefined unit is refused here, so it never reaches a
            /// file the reader would reject.
            /// </summary>
            private static void WriteResolutionValues(
                Utf8JsonWriter writer,
                IEnumerable<IppResolution> values,
                IppAttributeValueKind kind)
            {
                EnsureValues(values, kind);
                WriteValuesStart(writer);
                foreach (IppResolution value in values)
                {
                    if (value == null || !Enum.IsDefined(typeof(IppResolutionUnit), value.Unit))
                    {
                        throw new JsonException($"The {kind} IPP attribute contains an invalid resolution value.");
                    }

                    writer.WriteStartObject();
                    writer.WriteNumber(WidthPropertyName, value.Width);
                    writer.WriteNumber(HeightPropertyName, value.Height);
                    writer.WriteNumber(UnitPropertyName, (int)value.Unit);
                    writer.WriteEndObject();
                }

                writer.WriteEndArray();
            }

            /// <summary>
            /// Writes Start and End as numbers, the two properties GetRanges requires; a null range
            /// aborts the write.
            /// </summary>
            private static void WriteRangeValues(
                Utf8JsonWriter writer,
                IEnumerable<IppIntegerRange> values,
                IppAttributeValueKind kind)
            {
                EnsureValues(values, kind);
                WriteValuesStart(writer);
                foreach (IppIntegerRange value in values)
                {
                    if (value == null)
                    {
                        throw new JsonException($"The {kind} IPP attribute contains a null value.");
                    }

                    writer.WriteStartObject();
                    writer.WriteNumber(StartPropertyName, value.Start);
                    writer.WriteNumber(EndPropertyName, value.End);
                    writer.WriteEndObject();
                }

                writer.WriteEndArray();
            }

            /// <summary>
            /// Requires Language and Value to be non-null, since GetRequiredString rejects missing
            /// or null strings on read.
            /// </summary>
            private static void WriteTextValues(
                Utf8JsonWriter writer,
                IEnumerable<IppTextWithLanguage> values,
                IppAttributeValueKind kind)
            {
                EnsureValues(values, kind);
                WriteValuesStart(writer);
                foreach (IppTextWithLanguage value in values)
                {
                    if (value == null || value.Language == null || value.Value == null)
                    {
                        throw new JsonException($"The {kind} IPP attribute contains an invalid text value.");
                    }

                    writer.WriteStartObject();
                    writer.WriteString(LanguagePropertyName, value.Language);
                    writer.WriteString(ValuePropertyName, value.Value);
                    writer.WriteEndObject();
                }

                writer.WriteEndArray();
            }

            /// <summary>
            /// Shared by every plain string kind, from keywords to MIME types. Null elements abort
            /// the write because GetStrings rejects them on read.
            /// </summary>
            private static void WriteStringValues(
                Utf8JsonWriter writer,
                IEnumerable<string> values,
                IppAttributeValueKind kind)
            {
                EnsureValues(values, kind);
                WriteValuesStart(writer);
                foreach (string value in values)
                {
                    if (value == null)
                    {
                        throw new JsonException($"The {kind} IPP attribute contains a null value.");
                    }

                    writer.WriteStringValue(value);
                }

                writer.WriteEndArray();
            }

            private static void WriteUriValues(
                Utf8JsonWriter writer,
                IEnumerable<Uri> values,
                IppAttributeValueKind kind)
            {
                EnsureValues(values, kind);
                WriteValuesStart(writer);
                foreach (Uri value in values)
                {
                    if (value == null)
                    {
                        throw new JsonException($"The {kind} IPP attribute contains a null value.");
                    }

                    // OriginalString keeps the text as given, including relative URIs that have no
                    // absolute form, and Uri.TryCreate parses it back on read.
                    writer.WriteStringValue(value.OriginalString);
                }

                writer.WriteEndArray();
            }

            /// <summary>
            /// Writes each collection as an object whose property names are the member names, with
            /// each member written as a full attribute object at the given depth. Null collections,
            /// null or repeated names and null member values throw, matching the rules
            /// GetCollections and Read enforce.
            /// </summary>
            private void WriteCollectionValues(
                Utf8JsonWriter writer,
                IEnumerable<IReadOnlyDictionary<string, IppAttributeValue>> values,
                int depth)
            {
                EnsureValues(values, IppAttributeValueKind.Collection);
                WriteValuesStart(writer);

                int index = 0;
                foreach (IReadOnlyDictionary<string, IppAttributeValue> collection in values)
                {
                    if (collection == null)
                    {
                        throw new JsonException($"IPP collection value at index {index} is null.");
                    }

                    writer.WriteStartObject();
                    // A repeated name would produce a JSON object with duplicate properties, which
                    // GetCollections rejects on read, so it is refused here before anything is
                    // written for that member.
                    var names = new HashSet<string>(StringComparer.Ordinal);
                    foreach (var attribute in collection)
                    {
                        if (attribute.Key == null || !names.Add(attribute.Key))
                        {
                            throw new JsonException(
                                $"IPP collection value at index {index} contains an invalid attribute name.");
                        }

                        if (attribute.Value == null)
                        {
                            throw new JsonException(
                                $"IPP collection value at index {index} contains a null attribute value.");
                        }

                        writer.WritePropertyName(attribute.Key);
                        WriteAttributeValue(writer, attribute.Value, depth);
                    }

                    writer.WriteEndObject();
                    index++;
                }

                writer.WriteEndArray();
            }

            /// <summary>
            /// Every typed writer calls this after EnsureValues, so the object for a non-marker
            /// kind always contains Values, even when it is empty.
            /// </summary>
            private static void WriteValuesStart(Utf8JsonWriter writer)
            {
                writer.WritePropertyName(ValuesPropertyName);
                writer.WriteStartArray();
            }

            /// <summary>
            /// Only a null sequence fails; an empty one is written as an empty array.
            /// </summary>
            private static void EnsureValues<T>(IEnumerable<T> values, IppAttributeValueKind kind)
            {
                if (values == null)
                {
                    throw new JsonException($"The {kind} IPP attribute has no values.");
                }
            }
        }
    }
}
