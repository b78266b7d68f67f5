/*
 * Runs actions on the UI thread from any thread: at once when the caller is already on it, otherwise
 * queued on the UI dispatcher.
 */
namespace System.Windows.Threading
{
    public static class SmartDispatcher
    {
        static Dispatcher instance;

        /// <summary>
        /// Takes the dispatcher of the app's UI thread.
        /// </summary>
        public static void Initialize(Dispatcher dispatcher)
        {
            instance = dispatcher;
        }

        /// <summary>
        /// Takes the deployment's dispatcher when none was given before.
        /// </summary>
        public static void Initialize()
        {
            if (instance == null)
            {
                Initialize(Deployment.Current.Dispatcher);
            }
        }

        public static void BeginInvoke(Action action)
        {
            Initialize();
            if (instance.CheckAccess())
            {
                action();
            }
            else
            {
                instance.BeginInvoke(action);
            }
        }
    }
}
