// Stand-in for the Windows Phone shell: PhoneApplicationFrame (navigation to a page's XAML by its x:Class,
// the back key), PhoneApplicationPage, the application bar, PhoneApplicationService and its lifetime events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;
using Portable.Xaml.Markup;

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(object content, Uri uri)
        {
            Content = content;
            Uri = uri;
        }

        public object Content { get; }

        public Uri Uri { get; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri, Exception exception)
        {
            Uri = uri;
            Exception = exception;
        }

        public Uri Uri { get; }

        public Exception Exception { get; }

        public bool Handled { get; set; }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : FrameworkElement
    {
        public object Content { get; private set; }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        internal override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Content is FrameworkElement page ? new[] { page } : Enumerable.Empty<FrameworkElement>(); }
        }

        /// <summary>
        /// Makes the page whose XAML lies at source (the type its x:Class names), shows it and calls its
        /// OnNavigatedTo. A failure raises NavigationFailed; unhandled there, it is thrown.
        /// </summary>
        public bool Navigate(Uri source)
        {
            PhoneApplicationPage page;
            try
            {
                Assembly assembly;
                string className;
                using (var xaml = Application.OpenResource(source, out assembly))
                {
                    className = (string)XDocument.Load(xaml).Root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml"));
                }
                page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(className, true));
            }
            catch (Exception ex)
            {
                var failed = new NavigationFailedEventArgs(source, ex);
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled)
                {
                    throw;
                }
                return false;
            }
            page.Parent = this;
            Content = page;
            var args = new NavigationEventArgs(page, source);
            page.OnNavigatedTo(args);
            Navigated?.Invoke(this, args);
            return true;
        }

        /// <summary>The hardware back key: the page may cancel it; otherwise the app closes (true).</summary>
        internal bool PressBack()
        {
            // No back stack is kept, so back closes the app whenever the page does not cancel it,
            // even after several navigations; on the phone it would first return to the previous
            // page.
            var args = new CancelEventArgs();
            (Content as PhoneApplicationPage)?.OnBackKeyPress(args);
            return !args.Cancel;
        }
    }

    [ContentProperty("Content")]
    public class PhoneApplicationPage : FrameworkElement, INameScope
    {
        readonly Dictionary<string, object> names = new Dictionary<string, object>();
        FrameworkElement content;

        public FrameworkElement Content
        {
            get { return content; }
            set
            {
                content = value;
                content.Parent = this;
            }
        }

        public ApplicationBar ApplicationBar { get; set; }

        internal override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return content != null ? new[] { content } : Enumerable.Empty<FrameworkElement>(); }
        }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }

        protected internal virtual void OnBackKeyPress(CancelEventArgs e) { }

        void INameScope.RegisterName(string name, object scopedElement)
        {
            names[name] = scopedElement;
        }

        void INameScope.UnregisterName(string name)
        {
            names.Remove(name);
        }

        object INameScope.FindName(string name)
        {
            object found;
            return names.TryGetValue(name, out found) ? found : null;
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar
    {
        public IList Buttons { get; } = new List<object>();

        public IList MenuItems { get; } = new List<object>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }

        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
        public Uri IconUri { get; set; }
    }

    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    /// <summary>The app's lifetime object: the host raises Launching at start and Closing at exit.</summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        /// <summary>
        /// Only Launching and Closing can be raised here; Activated and Deactivated are never
        /// raised, whereas the phone raises them when the app returns from or goes to the
        /// background.
        /// </summary>
        internal void OnLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void OnClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }
}
