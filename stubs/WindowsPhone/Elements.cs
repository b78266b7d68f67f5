// Stand-in for the Silverlight elements that the app's views use: the element tree with its inherited
// DataContext and name scope, Grid, StackPanel, TextBlock, TextBox, Button, ProgressBar, Ellipse,
// colours and brushes, Visibility, Point, GestureEventArgs and {Binding} with an IValueConverter.
// Nothing is drawn: the host prints what the tree holds.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Portable.Xaml;
using Portable.Xaml.Markup;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    public class DependencyObject
    {
        public Threading.Dispatcher Dispatcher { get; } = Deployment.Current.Dispatcher;
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
    }

    [RuntimeNameProperty("Name")]
    public class FrameworkElement : UIElement
    {
        object dataContext;
        internal readonly List<Data.BindingExpression> Bindings = new List<Data.BindingExpression>();

        public string Name { get; set; }

        public FrameworkElement Parent { get; internal set; }

        public double Width { get; set; } = double.NaN;

        public double Height { get; set; } = double.NaN;

        /// <summary>Inherited from the parent unless set here; setting it refreshes the bindings below.</summary>
        public object DataContext
        {
            get { return dataContext ?? Parent?.DataContext; }
            set
            {
                dataContext = value;
                RefreshBindings();
            }
        }

        internal virtual IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Enumerable.Empty<FrameworkElement>(); }
        }

        internal void RefreshBindings()
        {
            foreach (var binding in Bindings)
            {
                binding.Attach();
            }
            foreach (var child in LogicalChildren)
            {
                child.RefreshBindings();
            }
        }

        /// <summary>Finds a named object in the name scope that holds this element.</summary>
        public object FindName(string name)
        {
            for (FrameworkElement e = this; e != null; e = e.Parent)
            {
                if (e is INameScope scope)
                {
                    return scope.FindName(name);
                }
            }
            return null;
        }
    }
}

namespace System.Windows.Controls
{
    public class UIElementCollection : Collection<UIElement>
    {
        readonly FrameworkElement owner;

        internal UIElementCollection(FrameworkElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            if (item is FrameworkElement element)
            {
                element.Parent = owner;
            }
            base.InsertItem(index, item);
        }
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; }

        internal override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Children.OfType<FrameworkElement>(); }
        }
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class Control : FrameworkElement
    {
        public event EventHandler GotFocus;

        /// <summary>Takes the focus, which raises GotFocus.</summary>
        public bool Focus()
        {
            GotFocus?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        /// <summary>
        /// Setting Text raises no event, unlike Silverlight's TextBox, which raises TextChanged
        /// when its text changes.
        /// </summary>
        public string Text { get; set; }
    }

    public class Button : Control
    {
        public object Content { get; set; }

        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ProgressBar : Control
    {
        public bool IsIndeterminate { get; set; }

        public double Value { get; set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        /// <summary>
        /// Gives the name of a matching Colors property, e.g. "Red" for FromArgb(255, 255, 0, 0),
        /// and the "#AARRGGBB" form otherwise, unlike Silverlight, which always gives the hex form,
        /// "#FFFF0000" for that same colour.
        /// </summary>
        public override string ToString()
        {
            Color self = this;
            var named = typeof(Colors).GetProperties().FirstOrDefault(p => p.GetValue(null).Equals(self));
            return named != null ? named.Name : string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
        public static Color Blue { get { return Color.FromArgb(255, 0, 0, 255); } }
        public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }
        public static Color Yellow { get { return Color.FromArgb(255, 255, 255, 0); } }
    }

    public class Brush { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }
}

namespace System.Windows.Shapes
{
    public class Ellipse : FrameworkElement
    {
        public Media.Brush Fill { get; set; }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : EventArgs
    {
        readonly Point position;

        internal GestureEventArgs(Point position)
        {
            this.position = position;
        }

        /// <summary>Where the gesture happened, in the given element's coordinates.</summary>
        public Point GetPosition(UIElement relativeTo)
        {
            return position;
        }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>{Binding Path[, Converter=...]}: one-way from the element's DataContext.</summary>
    public class Binding : MarkupExtension
    {
        public Binding() { }

        public Binding(string path)
        {
            Path = path;
        }

        [ConstructorArgument("path")]
        public string Path { get; set; }

        public IValueConverter Converter { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var target = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            var element = (FrameworkElement)target.TargetObject;
            var property = target.TargetProperty as PropertyInfo ?? (PropertyInfo)((XamlMember)target.TargetProperty).UnderlyingMember;
            var expression = new BindingExpression(this, element, property);
            element.Bindings.Add(expression);
            expression.Attach();
            return property.GetValue(element);
        }
    }

    internal class BindingExpression
    {
        readonly Binding binding;
        readonly FrameworkElement target;
        readonly PropertyInfo property;
        object source;

        internal BindingExpression(Binding binding, FrameworkElement target, PropertyInfo property)
        {
            this.binding = binding;
            this.target = target;
            this.property = property;
        }

        internal void Attach()
        {
            object newSource = target.DataContext;
            if (newSource == source)
            {
                return;
            }
            if (source is INotifyPropertyChanged oldSource)
            {
                oldSource.PropertyChanged -= OnSourceChanged;
            }
            source = newSource;
            if (source is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += OnSourceChanged;
            }
            Update();
        }

        void OnSourceChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == binding.Path)
            {
                Update();
            }
        }

        void Update()
        {
            if (source == null)
            {
                return;
            }
            // Path is taken as one property name: a dotted path or a name the source lacks makes
            // GetProperty give null and this line throw, unlike Silverlight, which follows dotted
            // paths and leaves a broken binding without an exception.
            object value = source.GetType().GetProperty(binding.Path).GetValue(source);
            if (binding.Converter != null)
            {
                value = binding.Converter.Convert(value, property.PropertyType, null, CultureInfo.CurrentCulture);
            }
            property.SetValue(target, value);
        }
    }
}
