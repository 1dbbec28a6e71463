// Stand-in for the phone's Silverlight XAML parser, which can't be had here: it applies the markup
// that the app embeds to its objects, with only what the app's XAML uses.
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlReader
    {
        const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The .xaml files are embedded in the app's assembly under their path in the project.
        static XElement Read(Assembly assembly, string path)
        {
            using (var s = assembly.GetManifestResourceStream(path))
                return s == null ? null : XElement.Load(s);
        }

        internal static object CreatePage(Assembly assembly, Uri source)
        {
            string path = assembly.GetManifestResourceNames().FirstOrDefault(n => ("/" + n).EndsWith(source.OriginalString));
            if (path == null) return null;
            return Activator.CreateInstance(assembly.GetType((string)Read(assembly, path).Attribute(X + "Class")));
        }

        // The uri is "/Assembly;component/path", as the markup compile writes it.
        internal static void Load(object component, Uri uri)
        {
            string path = uri.OriginalString.Substring(uri.OriginalString.IndexOf(";component/") + 11);
            Apply(component, Read(component.GetType().Assembly, path), component);
        }

        static void Apply(object target, XElement xml, object component)
        {
            foreach (var attribute in xml.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != X + "Class"))
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)target).Name = attribute.Value;
                    ((FrameworkElement)component).Names[attribute.Value] = target;
                }
                else if (target.GetType().GetEvent(name) is EventInfo handled)
                {
                    var method = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, component, method));
                }
                else
                {
                    var property = target.GetType().GetProperty(name);
                    property.SetValue(target, Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            foreach (var child in xml.Elements())
            {
                var element = (UIElement)Activator.CreateInstance(TypeOf(child.Name, component));
                Apply(element, child, component);
                if (target is Panel panel) panel.Children.Add(element);
                else ((UserControl)target).Content = element;
            }
        }

        // The presentation namespace holds the runtime's types; a clr-namespace the app's, else the runtime's.
        static Type TypeOf(XName name, object component)
        {
            var runtime = typeof(UIElement).Assembly;
            if (name.NamespaceName == Presentation)
                return runtime.GetTypes().First(t => t.IsPublic && t.Name == name.LocalName && t.Namespace.StartsWith("System.Windows"));
            string full = name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0] + "." + name.LocalName;
            return component.GetType().Assembly.GetType(full) ?? runtime.GetType(full);
        }
    }
}
