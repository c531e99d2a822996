// Stand-in for the Windows Phone SDK's markup compiler, which no registry serves: a source generator that
// writes, for each XAML file, the other half of its x:Class partial class.
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

namespace XamlMarkup
{
    /// <summary>
    /// For each .xaml additional file: an internal field for each x:Name with its element's type, and
    /// InitializeComponent(), which loads the XAML onto the object and fills the fields with FindName.
    /// </summary>
    [Generator]
    public class XamlGenerator : IIncrementalGenerator
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var files = context.AdditionalTextsProvider
                .Where(file => file.Path.EndsWith(".xaml"))
                .Combine(context.CompilationProvider.Select((compilation, _) => compilation.AssemblyName));
            context.RegisterSourceOutput(files, (output, pair) =>
            {
                string file = System.IO.Path.GetFileName(pair.Left.Path);
                XElement root = XDocument.Parse(pair.Left.GetText().ToString()).Root;
                string fullName = (string)root.Attribute(Xaml + "Class");
                int dot = fullName.LastIndexOf('.');
                var named = root.Descendants().Where(element => element.Attribute(Xaml + "Name") != null).ToList();

                var code = new StringBuilder();
                code.AppendLine("namespace " + fullName.Substring(0, dot) + "\n{");
                code.AppendLine("    partial class " + fullName.Substring(dot + 1) + "\n    {");
                foreach (XElement element in named)
                {
                    code.AppendLine($"        internal {TypeOf(element)} {(string)element.Attribute(Xaml + "Name")};");
                }
                code.AppendLine("\n        public void InitializeComponent()\n        {");
                code.AppendLine($"            global::System.Windows.Application.LoadComponent(this, new global::System.Uri(\"/{pair.Right};component/{file}\", global::System.UriKind.Relative));");
                foreach (XElement element in named)
                {
                    string name = (string)element.Attribute(Xaml + "Name");
                    code.AppendLine($"            {name} = ({TypeOf(element)})FindName(\"{name}\");");
                }
                code.AppendLine("        }\n    }\n}");
                output.AddSource(file + ".g.cs", code.ToString());
            });
        }

        /// <summary>
        /// The element's CLR type: the presentation namespace is System.Windows.Controls,
        /// clr-namespace:N;assembly=A is N.
        /// </summary>
        private static string TypeOf(XElement element)
        {
            string xmlNamespace = element.Name.NamespaceName;
            string clrNamespace = xmlNamespace.StartsWith("clr-namespace:")
                ? xmlNamespace.Split(':', ';')[1]
                : "System.Windows.Controls";
            return "global::" + clrNamespace + "." + element.Name.LocalName;
        }
    }
}
