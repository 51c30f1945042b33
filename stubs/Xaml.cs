// Stand-in for Silverlight's XAML reader: applies the XAML embedded in the app to the objects it names.
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static XElement Open(Assembly assembly, Uri uri)
        {
            string name = assembly.GetName().Name + "." + Path.GetFileName(uri.OriginalString);
            using (Stream stream = assembly.GetManifestResourceStream(name) ?? throw new FileNotFoundException(name))
            {
                return XElement.Load(stream);
            }
        }

        internal static Type FindType(params string[] names)
        {
            return names.SelectMany(n => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(n)))
                .FirstOrDefault(t => t != null) ?? throw new TypeLoadException(names[0]);
        }

        internal static object Load(XElement e, object root, object data)
        {
            string ns = e.Name.NamespaceName;
            string name = e.Name.LocalName;
            Type type = ns.StartsWith("clr-namespace:") ? FindType(ns.Substring(14).Split(';')[0] + "." + name)
                : FindType("System.Windows.Controls." + name, "System.Windows." + name);
            return Apply(Activator.CreateInstance(type), e, root, data);
        }

        // Events hook root's methods; {StaticResource}, attached and unknown attributes are theme and layout.
        internal static object Apply(object obj, XElement e, object root, object data)
        {
            Type type = obj.GetType();
            foreach (XAttribute a in e.Attributes())
            {
                string name = a.Name == X + "Name" ? "Name" : a.Name.NamespaceName == "" ? a.Name.LocalName : "";
                EventInfo ev = type.GetEvent(name);
                PropertyInfo property = type.GetProperty(name);
                if (ev != null)
                {
                    ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, root, a.Value));
                }
                else if (property != null && a.Value.StartsWith("{Binding "))
                {
                    // Reads only the "{Binding Name}" form, taking one plain property of the data
                    // item once; Silverlight bindings also take paths and modes and can update
                    // when the source changes.
                    property.SetValue(obj, data.GetType().GetProperty(a.Value[9..^1]).GetValue(data));
                }
                else if (property != null && !a.Value.StartsWith("{"))
                {
                    // Text is assigned as a string with no type conversion, so only string
                    // properties can be set this way; Silverlight's parser converts the text to
                    // the property's type.
                    property.SetValue(obj, a.Value);
                }
            }
            foreach (XElement c in e.Elements())
            {
                string[] parts = c.Name.LocalName.Split('.');
                if (obj is DataTemplate template)
                {
                    template.Markup = c;
                }
                else if (parts.Length > 1)
                {
                    PropertyInfo property = type.GetProperty(parts[1]);
                    foreach (XElement value in property == null ? Enumerable.Empty<XElement>() : c.Elements())
                    {
                        Put(obj, property, Load(value, root, data));
                    }
                }
                else
                {
                    Put(obj, type.GetProperty("Children") ?? type.GetProperty("Buttons") ?? type.GetProperty("Content"), Load(c, root, data));
                }
            }
            return obj;
        }

        private static void Put(object obj, PropertyInfo property, object value)
        {
            if (property.GetValue(obj) is IList list)
            {
                list.Add(value);
            }
            else
            {
                property.SetValue(obj, value);
            }
        }
    }
}
