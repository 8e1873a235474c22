// Stand-in for the Silverlight runtime's element tree, styles, control templates and data
// binding, with only what the application's code and XAML use.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// Elements form a tree through Add, which sets Parent, applies bindings from the inherited
    /// data context and raises Loaded if the parent is already loaded. RaiseLoaded reaches children
    /// before their parent. A Style applies its setters by reflection when assigned, and a Template
    /// rebuilds the control's children from stored XAML.
    /// </summary>
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class DependencyProperty
    {
        public static readonly object UnsetValue = new object();
    }

    public class FrameworkElement
    {
        object dataContext;
        bool loaded;
        internal readonly List<(PropertyInfo Property, Binding Binding)> Bindings = new List<(PropertyInfo, Binding)>();

        public string Name { get; set; }
        public FrameworkElement Parent { get; private set; }
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();
        public event RoutedEventHandler Loaded;

        // A value set here is inherited by the elements below.
        public object DataContext
        {
            get { return dataContext ?? Parent?.DataContext; }
            // Setting a data context here does not refresh bindings already applied, which only
            // happens in Add; Silverlight's binding engine updates them when the data context
            // changes.
            set { dataContext = value; }
        }

        // A child that joins the tree takes its bindings' values, and is loaded if the tree is.
        public void Add(FrameworkElement child)
        {
            child.Parent = this;
            Children.Add(child);
            child.UpdateBindings();
            if (loaded)
            {
                child.RaiseLoaded();
            }
        }

        public object FindName(string name)
        {
            if (Name == name)
            {
                return this;
            }
            foreach (FrameworkElement child in Children)
            {
                object found = child.FindName(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        internal void RaiseLoaded()
        {
            foreach (FrameworkElement child in Children)
            {
                child.RaiseLoaded();
            }
            loaded = true;
            Loaded?.Invoke(this, new RoutedEventArgs());
        }

        void UpdateBindings()
        {
            foreach ((PropertyInfo property, Binding binding) in Bindings)
            {
                property.SetValue(this, binding.Converter.Convert(DataContext, property.PropertyType, null, CultureInfo.CurrentCulture));
            }
            foreach (FrameworkElement child in Children)
            {
                child.UpdateBindings();
            }
        }
    }

    public class Style
    {
        public Type TargetType { get; set; }
        public List<Setter> Setters { get; } = new List<Setter>();
    }

    public class Setter
    {
        public string Property { get; set; }
        public object Value { get; set; }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        Style style;
        ControlTemplate template;

        public Style Style
        {
            get { return style; }
            set
            {
                style = value;
                foreach (Setter setter in value.Setters)
                {
                    GetType().GetProperty(setter.Property).SetValue(this, setter.Value);
                }
            }
        }

        // The template's content is built anew for each control and replaces what it showed.
        public ControlTemplate Template
        {
            get { return template; }
            set
            {
                template = value;
                Children.Clear();
                Add((FrameworkElement)value.Reader.Load(value.Content, null));
            }
        }
    }

    public class UserControl : Control
    {
    }

    public class Grid : FrameworkElement
    {
        public string Background { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class ControlTemplate
    {
        internal XamlReader Reader;
        internal XElement Content;

        public Type TargetType { get; set; }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    // With no path, the source is the element's data context.
    public class Binding
    {
        public IValueConverter Converter { get; set; }
    }
}
