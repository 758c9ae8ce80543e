// Stand-in for the compile-time part of the WinUI XAML compiler, which cannot run where Windows is not (it needs
// Windows' native metadata API). For each .xaml (passed as AdditionalFiles by stubs/WinUI.targets) with x:Class it
// writes the partial class: the base type from the root element, a field for each x:Name element outside templates
// (private unless its x:FieldModifier says otherwise, as the real compiler makes it) and InitializeComponent(), which loads the markup (Application.LoadComponent) and sets each field with FindName.
// Events, x:Bind and the XAML type info are left to the real compiler, which runs on Windows.
using System.Collections.Immutable;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Diagnostics;
using Microsoft.CodeAnalysis.Text;

namespace XamlGenerator
{
    [Generator(LanguageNames.CSharp)]
    public sealed class XamlCodeGenerator : IIncrementalGenerator
    {
        private const string XamlNs = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string CompatibilityNs = "http://schemas.openxmlformats.org/markup-compatibility/2006";
        private const string WindowFindName = "(Content as global::Microsoft.UI.Xaml.FrameworkElement)?.FindName";

        // Where the default (presentation) XAML namespace looks for a type, in this order.
        private static readonly string[] PresentationNamespaces =
        {
            "Microsoft.UI.Xaml.Controls", "Microsoft.UI.Xaml.Controls.Primitives", "Microsoft.UI.Xaml.Documents",
            "Microsoft.UI.Xaml.Shapes", "Microsoft.UI.Xaml.Media", "Microsoft.UI.Xaml.Media.Animation",
            "Microsoft.UI.Xaml.Media.Imaging", "Microsoft.UI.Xaml"
        };

        private static readonly string[] LanguageTypes = { "String", "Boolean", "Double", "Int32", "Int64", "Object", "Char", "Byte", "Single", "TimeSpan", "Uri" };

        private static readonly DiagnosticDescriptor Unreadable = new DiagnosticDescriptor(
            "XAMLGEN001", "XAML file not read", "{0} is not well-formed XML: {1}", "XamlGenerator", DiagnosticSeverity.Warning, true);

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var files = context.AdditionalTextsProvider
                .Where(f => f.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Combine(context.AnalyzerConfigOptionsProvider)
                .Select((p, _) => (Text: p.Left, Uri: AppUri(p.Left.Path, p.Right.GetOptions(p.Left), p.Right.GlobalOptions)))
                .Collect()
                .Combine(context.CompilationProvider);
            context.RegisterSourceOutput(files, Generate);
        }

        // ms-appx:///<project-relative path>: the item's Link, else its path below the project folder, else its name.
        private static string AppUri(string path, AnalyzerConfigOptions file, AnalyzerConfigOptions global)
        {
            path = path.Replace('\\', '/');
            string relative = null;
            if (file.TryGetValue("build_metadata.AdditionalFiles.Link", out var link) && !string.IsNullOrEmpty(link))
                relative = link.Replace('\\', '/');
            else if (global.TryGetValue("build_property.MSBuildProjectDirectory", out var dir) && !string.IsNullOrEmpty(dir))
            {
                var root = dir.Replace('\\', '/').TrimEnd('/') + "/";
                if (path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    relative = path.Substring(root.Length);
            }
            return "ms-appx:///" + (relative ?? path.Substring(path.LastIndexOf('/') + 1));
        }

        private static void Generate(SourceProductionContext context, (ImmutableArray<(AdditionalText Text, string Uri)> Files, Compilation Compilation) input)
        {
            var hintNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var (file, uri) in input.Files)
            {
                var text = file.GetText(context.CancellationToken);
                if (text == null)
                    continue;
                XDocument document;
                try
                {
                    document = XDocument.Parse(text.ToString());
                }
                catch (XmlException e)
                {
                    var position = new LinePosition(Math.Max(e.LineNumber - 1, 0), Math.Max(e.LinePosition - 1, 0));
                    var location = Location.Create(file.Path, default, new LinePositionSpan(position, position));
                    context.ReportDiagnostic(Diagnostic.Create(Unreadable, location, file.Path, e.Message));
                    continue;
                }
                var source = new XamlClass(document.Root, input.Compilation).Write(uri, out var className);
                if (source == null)
                    continue;
                var hintName = className;
                for (var i = 2; !hintNames.Add(hintName); i++)
                    hintName = className + "_" + i;
                context.AddSource(hintName + ".xamlgen.cs", source);
            }
        }

        private sealed class XamlClass
        {
            private readonly XElement _root;
            private readonly Compilation _compilation;
            private readonly HashSet<string> _ignorable = new HashSet<string>();
            private readonly List<(string Modifier, string Type, string Name)> _fields = new List<(string, string, string)>();
            private readonly HashSet<string> _names = new HashSet<string>();

            public XamlClass(XElement root, Compilation compilation)
            {
                _root = root;
                _compilation = compilation;
                var ignorable = (string)root.Attribute(XName.Get("Ignorable", CompatibilityNs)) ?? string.Empty;
                foreach (var prefix in ignorable.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var ns = root.GetNamespaceOfPrefix(prefix);
                    if (ns != null)
                        _ignorable.Add(ns.NamespaceName);
                }
            }

            public string Write(string uri, out string fullName)
            {
                fullName = ((string)_root.Attribute(XName.Get("Class", XamlNs)))?.Trim();
                if (string.IsNullOrEmpty(fullName))
                    return null;

                var baseType = Resolve(_root.Name, out var baseSymbol);
                var findName = FindNameOf(baseSymbol, _root.Name.LocalName);
                if (findName != null)
                    foreach (var child in _root.Elements())
                        Collect(child);

                var dot = fullName.LastIndexOf('.');
                var classModifier = Modifier((string)_root.Attribute(XName.Get("ClassModifier", XamlNs)), string.Empty);
                var indent = dot > 0 ? "    " : string.Empty;
                var code = new StringBuilder();
                code.AppendLine("// <auto-generated/>");
                code.AppendLine("// Written by the stand-in XAML code generator (stubs/XamlGenerator) from " + uri);
                code.AppendLine("#nullable disable");
                if (dot > 0)
                    code.AppendLine().AppendLine("namespace " + fullName.Substring(0, dot)).AppendLine("{");
                code.AppendLine($"{indent}{classModifier}partial class {fullName.Substring(dot + 1)} : {baseType}");
                code.AppendLine($"{indent}{{");
                foreach (var (modifier, type, name) in _fields)
                    code.AppendLine($"{indent}    {modifier}{type} {Identifier(name)};");
                code.AppendLine($"{indent}    private bool _contentLoaded;");
                code.AppendLine();
                code.AppendLine($"{indent}    [global::System.CodeDom.Compiler.GeneratedCode(\"XamlGenerator\", \"1.0\")]");
                code.AppendLine($"{indent}    public void InitializeComponent()");
                code.AppendLine($"{indent}    {{");
                code.AppendLine($"{indent}        if (_contentLoaded)");
                code.AppendLine($"{indent}            return;");
                code.AppendLine($"{indent}        _contentLoaded = true;");
                code.AppendLine($"{indent}        global::Microsoft.UI.Xaml.Application.LoadComponent(this, new global::System.Uri({SymbolDisplay.FormatLiteral(uri, true)}));");
                foreach (var (_, type, name) in _fields)
                    code.AppendLine($"{indent}        {Identifier(name)} = ({type})({findName}({SymbolDisplay.FormatLiteral(name, true)}));");
                code.AppendLine($"{indent}    }}");
                code.AppendLine($"{indent}}}");
                if (dot > 0)
                    code.AppendLine("}");
                return code.ToString();
            }

            // A field for each x:Name below the root, not descending into templates (their names live in each copy).
            private void Collect(XElement element)
            {
                var ns = element.Name.NamespaceName;
                if (ns == CompatibilityNs || _ignorable.Contains(ns))
                    return;
                if (element.Name.LocalName.Contains('.'))
                {
                    foreach (var child in element.Elements())
                        Collect(child);
                    return;
                }
                var type = Resolve(element.Name, out var symbol);
                var name = ((string)element.Attribute(XName.Get("Name", XamlNs)))?.Trim();
                if (!string.IsNullOrEmpty(name) && SyntaxFacts.IsValidIdentifier(name) && _names.Add(name))
                    _fields.Add((Modifier((string)element.Attribute(XName.Get("FieldModifier", XamlNs)), "private "), type, name));
                if (IsTemplate(symbol, element.Name.LocalName))
                    return;
                foreach (var child in element.Elements())
                    Collect(child);
            }

            // The CLR type an element names; where it can't be found, the name as written in its mapped (or the first
            // default) namespace, so that the compiler reports the missing type itself.
            private string Resolve(XName name, out INamedTypeSymbol symbol)
            {
                var ns = name.NamespaceName.Trim();
                string[] candidates;
                if (ns == XamlNs && Array.IndexOf(LanguageTypes, name.LocalName) >= 0)
                    candidates = new[] { "System" };
                else if (ns.StartsWith("using:", StringComparison.Ordinal))
                    candidates = new[] { ns.Substring("using:".Length).Trim() };
                else if (ns.StartsWith("clr-namespace:", StringComparison.Ordinal))
                    candidates = new[] { ns.Substring("clr-namespace:".Length).Split(';')[0].Trim() };
                else
                    candidates = PresentationNamespaces;
                foreach (var candidate in candidates)
                {
                    symbol = _compilation.GetTypeByMetadataName(candidate + "." + name.LocalName);
                    if (symbol != null)
                        return "global::" + candidate + "." + name.LocalName;
                }
                symbol = null;
                return "global::" + candidates[0] + "." + name.LocalName;
            }

            // Pages and controls find their names themselves, a Window through its Content; an Application has none.
            private static string FindNameOf(INamedTypeSymbol type, string rootName)
            {
                if (type == null)
                    return rootName == "Window" ? WindowFindName : rootName == "Application" || rootName == "ResourceDictionary" ? null : "FindName";
                for (var t = type; t != null; t = t.BaseType)
                {
                    if (t.TypeKind == TypeKind.Error)
                        return "FindName";
                    var name = t.ToDisplayString();
                    if (name == "Microsoft.UI.Xaml.FrameworkElement")
                        return "FindName";
                    if (name == "Microsoft.UI.Xaml.Window")
                        return WindowFindName;
                }
                return null;
            }

            private static bool IsTemplate(INamedTypeSymbol type, string localName)
            {
                if (type == null)
                    return localName.EndsWith("Template", StringComparison.Ordinal);
                for (var t = type; t != null; t = t.BaseType)
                    if (t.ToDisplayString() == "Microsoft.UI.Xaml.FrameworkTemplate")
                        return true;
                return false;
            }

            // x:FieldModifier / x:ClassModifier as C# ("Public"/"NotPublic" are the XAML spellings).
            private static string Modifier(string value, string fallback)
            {
                if (string.IsNullOrWhiteSpace(value))
                    return fallback;
                var modifier = value.Trim().ToLowerInvariant();
                return (modifier == "notpublic" ? "internal" : modifier) + " ";
            }

            private static string Identifier(string name) =>
                SyntaxFacts.GetKeywordKind(name) != SyntaxKind.None ? "@" + name : name;
        }
    }
}
