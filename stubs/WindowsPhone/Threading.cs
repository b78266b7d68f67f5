// Stand-in for the phone's UI thread: System.Windows.Threading.Dispatcher and System.Windows.Deployment.
// Actions are queued for the UI thread; the host (or a test) pumps the queue on the thread that plays the UI.
using System.Collections.Concurrent;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        Thread uiThread = Thread.CurrentThread;

        public bool CheckAccess()
        {
            return Thread.CurrentThread == uiThread;
        }

        public void BeginInvoke(Action action)
        {
            queue.Add(action);
        }

        /// <summary>
        /// Runs the next queued action on the calling thread, which becomes the UI thread; waits up to
        /// timeout for one. An exception that escapes the action goes to Application.UnhandledException
        /// and, unhandled there, ends the app (it is thrown to the pump's caller).
        /// </summary>
        internal bool RunNext(TimeSpan timeout)
        {
            uiThread = Thread.CurrentThread;
            Action action;
            if (!queue.TryTake(out action, timeout))
            {
                return false;
            }
            try
            {
                action();
            }
            catch (Exception ex)
            {
                if (Application.Current == null || !Application.Current.OnUnhandledException(ex))
                {
                    throw;
                }
            }
            return true;
        }
    }
}

namespace System.Windows
{
    public class Deployment
    {
        public static Deployment Current { get; internal set; } = new Deployment();

        public Threading.Dispatcher Dispatcher { get; } = new Threading.Dispatcher();
    }
}

// Namespaces that the app's files import without using a type of them.
namespace System.Windows.Ink { internal static class NamespaceAnchor { } }
namespace System.Windows.Media.Animation { internal static class NamespaceAnchor { } }
namespace Microsoft.Phone.Net.NetworkInformation { internal static class NamespaceAnchor { } }
