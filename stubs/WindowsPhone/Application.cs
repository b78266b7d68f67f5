// Stand-in for System.Windows.Application and its XAML loading (Application.LoadComponent), the app's
// resources and {StaticResource}, and System.Windows.MessageBox, which shows on the host's console.
// XAML is parsed and built by the package Portable.Xaml.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Portable.Xaml;
using Portable.Xaml.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Data")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Media")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Shapes")]

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>A new app gets a new UI queue, bound to the thread that creates it.</summary>
        public Application()
        {
            Deployment.Current = new Deployment();
            Current = this;
        }

        internal bool OnUnhandledException(Exception ex)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(ex, false);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        /// <summary>
        /// Loads the XAML embedded at "/Assembly;component/Name.xaml" into component: named elements go
        /// into its name scope, event attributes bind to its methods.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Assembly assembly;
            using (Stream xaml = OpenResource(resourceLocator, out assembly))
            {
                var context = new XamlSchemaContext(new[] { typeof(Application).Assembly, assembly, typeof(object).Assembly });
                var reader = new XamlXmlReader(xaml, context, new XamlXmlReaderSettings { LocalAssembly = assembly });
                var settings = new XamlObjectWriterSettings { RootObjectInstance = component, ExternalNameScope = component as INameScope, RegisterNamesOnExternalNamescope = component is INameScope };
                var writer = new XamlObjectWriter(context, settings);
                XamlServices.Transform(reader, writer);
            }
        }

        /// <summary>
        /// The resource at "/Assembly;component/Name", or at "/Name" in the app's own assembly.
        /// </summary>
        internal static Stream OpenResource(Uri uri, out Assembly assembly)
        {
            string name = uri.OriginalString.TrimStart('/');
            assembly = Current.GetType().Assembly;
            int component = name.IndexOf(";component/", StringComparison.Ordinal);
            if (component >= 0)
            {
                assembly = Assembly.Load(name.Substring(0, component));
                name = name.Substring(component + ";component/".Length);
            }
            Stream stream = assembly.GetManifestResourceStream(name);
            if (stream == null)
            {
                throw new IOException("No XAML resource " + name + " in " + assembly.GetName().Name);
            }
            return stream;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        /// <summary>
        /// The flag is only stored and no counter is shown, unlike Windows Phone, which overlays
        /// frame-rate counters on the screen when it is true.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    /// <summary>{StaticResource Key}: the app's resource of that key.</summary>
    public class StaticResourceExtension : MarkupExtension
    {
        public StaticResourceExtension(object resourceKey)
        {
            ResourceKey = resourceKey;
        }

        [ConstructorArgument("resourceKey")]
        public object ResourceKey { get; set; }

        /// <summary>
        /// Looks only in the app's resources, unlike Silverlight, which searches the target
        /// element's own resources and those of its ancestors before the app's.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Application.Current.Resources[ResourceKey];
        }
    }

    public enum MessageBoxButton { OK }

    public enum MessageBoxResult { None, OK, Cancel }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, string.Empty, MessageBoxButton.OK);
        }

        /// <summary>
        /// Prints one line and returns OK at once, unlike the phone's MessageBox, which shows a
        /// dialog and blocks until the user dismisses it; a null or empty caption is left out of
        /// the printed line.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("[MessageBox] " + (string.IsNullOrEmpty(caption) ? "" : caption + ": ") + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}
