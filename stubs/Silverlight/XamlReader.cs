// Stand-in for the Silverlight runtime's XAML loader: it reads what the application's XAML files
// hold (elements, attributes, property elements, x:Name and x:Key, StaticResource and Binding,
// clr-namespace xmlns with and without an assembly).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// Load walks an XElement. Attributes become property values through Set, where bindings are
    /// recorded on the element and type names are resolved. A ControlTemplate keeps this reader and
    /// its single child element for later building. Dotted child names set a property or fill its
    /// dictionary, storing each keyed item also for later StaticResource lookups by this reader.
    /// Style children become setters, and other children are added as elements. TypeOf looks plain
    /// names up in System.Windows, then System.Windows.Controls, and clr-namespace names in the
    /// named or local assembly.
    /// </summary>
    class XamlReader
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        readonly Assembly local;
        readonly Dictionary<string, object> resources = new Dictionary<string, object>();

        public XamlReader(Assembly local)
        {
            this.local = local;
        }

        // Fills target from the element, or makes a new object when target is null.
        public object Load(XElement element, object target)
        {
            object obj = target ?? Activator.CreateInstance(TypeOf(element.Name));
            foreach (XAttribute attribute in element.Attributes())
            {
                if (!attribute.IsNamespaceDeclaration && attribute.Name != X + "Key" && attribute.Name != X + "Class")
                {
                    Set(obj, attribute.Name.LocalName, attribute.Value, element);
                }
            }
            if (obj is ControlTemplate template)
            {
                template.Reader = this;
                template.Content = element.Elements().Single();
                return obj;
            }
            foreach (XElement child in element.Elements())
            {
                string[] names = child.Name.LocalName.Split('.');
                if (names.Length == 2)
                {
                    PropertyInfo property = obj.GetType().GetProperty(names[1]);
                    if (property.GetValue(obj) is IDictionary dictionary)
                    {
                        foreach (XElement item in child.Elements())
                        {
                            string key = item.Attribute(X + "Key").Value;
                            dictionary[key] = resources[key] = Load(item, null);
                        }
                    }
                    else
                    {
                        property.SetValue(obj, Load(child.Elements().Single(), null));
                    }
                }
                else if (obj is Style style)
                {
                    style.Setters.Add((Setter)Load(child, null));
                }
                else
                {
                    ((FrameworkElement)obj).Add((FrameworkElement)Load(child, null));
                }
            }
            return obj;
        }

        void Set(object obj, string name, string text, XElement element)
        {
            PropertyInfo property = obj.GetType().GetProperty(name);
            object value = Value(text);
            if (value is Binding binding)
            {
                ((FrameworkElement)obj).Bindings.Add((property, binding));
            }
            else if (property.PropertyType == typeof(Type))
            {
                int colon = text.IndexOf(':');
                XNamespace ns = colon < 0 ? element.GetDefaultNamespace() : element.GetNamespaceOfPrefix(text.Substring(0, colon));
                property.SetValue(obj, TypeOf(ns + text.Substring(colon + 1)));
            }
            else
            {
                property.SetValue(obj, value);
            }
        }

        // "{StaticResource Key}" and "{Binding Name=Value, ...}"; any other text stays as it is.
        object Value(string text)
        {
            if (!text.StartsWith("{"))
            {
                return text;
            }
            string[] words = text.Substring(1, text.Length - 2).Split(' ', 2);
            if (words[0] == "StaticResource")
            {
                return resources[words[1]];
            }
            Binding binding = new Binding();
            foreach (string pair in words.Skip(1).SelectMany(rest => rest.Split(',')))
            {
                string[] parts = pair.Split('=', 2);
                typeof(Binding).GetProperty(parts[0].Trim()).SetValue(binding, Value(parts[1].Trim()));
            }
            return binding;
        }

        Type TypeOf(XName name)
        {
            const string clr = "clr-namespace:";
            if (!name.NamespaceName.StartsWith(clr))
            {
                Assembly runtime = typeof(XamlReader).Assembly;
                return runtime.GetType("System.Windows." + name.LocalName) ?? runtime.GetType("System.Windows.Controls." + name.LocalName);
            }
            string[] parts = name.NamespaceName.Substring(clr.Length).Split(";assembly=");
            Assembly assembly = parts.Length == 2 ? Assembly.Load(parts[1]) : local;
            return assembly.GetType(parts[0] + "." + name.LocalName);
        }
    }
}
