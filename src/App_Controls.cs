/*
 * Runs a Windows Phone app that shows location fixes from several sources as colored dots on a
 * map, lets the user pick a service environment and send feedback, and wraps a native wifi scanner
 * in an event-based asynchronous API. App builds the root frame but makes it the visible root only
 * after the first navigation, so the splash screen stays up until then. MainPage takes a shared
 * view model from the application resources, subscribes once to its map-view and property-change
 * events, and moves every map update onto the UI thread through its Dispatcher. AsyncWifiScanner
 * creates the native scanner on first use and starts a scan on the caller's thread. It waits for
 * completion on a thread-pool thread, then reports the access points or an error through
 * ScanCompleted and stops the scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Maps.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Media;
using System.Device.Location;
using System.Windows.Shapes;
using LocationUIF.ViewModels;
using System.Threading;
using NativeLocationUIF;

namespace LocationUIF
{
    public class App : Application
    {
        /// <summary>
        /// Guards InitializePhoneApplication so a second call neither creates a second frame nor
        /// attaches its handlers twice.
        /// </summary>
        private bool phoneApplicationInitialized = false;
        /// <summary>
        /// Set by InitializeComponent so App.xaml is loaded at most once per instance.
        /// </summary>
        private bool _contentLoaded;
        /// <summary>
        /// Created in InitializePhoneApplication, but it becomes RootVisual only in the first
        /// Navigated handler.
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            // Subscribed first, so exceptions thrown while loading XAML or building the frame also
            // reach the handler.
            UnhandledException += Application_UnhandledException;

            // Hands the deployment's UI dispatcher to SmartDispatcher before any XAML loads;
            // MainPage calls the parameterless Initialize again on each navigation.
            System.Windows.Threading.SmartDispatcher.Initialize(Deployment.Current.Dispatcher);

            // App.xaml must load before the page is created, because MainPage's field initializer
            // reads "ViewModelKey" from Application.Current.Resources.
            InitializeComponent();
            InitializePhoneApplication();

            // Show graphics profiling information while debugging.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // Display the current frame rate counters
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // With idle detection disabled the app keeps running while the user is idle, but
                // only when a debugger is attached.
                Microsoft.Phone.Shell.PhoneApplicationService.Current.UserIdleDetectionMode = Microsoft.Phone.Shell.IdleDetectionMode.Disabled;
            }
        }

        /// <summary>
        /// The four lifecycle handlers are empty, so this class saves and restores nothing across
        /// launch, activation, deactivation or closing.
        /// </summary>
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        private void RootFrame_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            // Without a debugger the failure is not marked handled here.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                System.Diagnostics.Debugger.Break();
            }
            else
            {
                // Only exceptions that carry an InnerException are marked handled and shown. All
                // others stay unhandled and take the platform's default path. The text shown is
                // the outer exception's Message and StackTrace.
                if (e.ExceptionObject.InnerException != null)
                {
                    // The message box is queued onto the UI thread; Handled below is set right
                    // away, before the queued box runs.
                    Deployment.Current.Dispatcher.BeginInvoke(delegate()
                    {
                        string message = string.Format("Exception caught. Message: {0} \r\nTrace: {1}", e.ExceptionObject.Message, e.ExceptionObject.StackTrace);
                        MessageBox.Show(message);
                    });
                    e.Handled = true;
                }
            }
        }

        #region Phone application initialization

        // Avoid double-initialization
        private void InitializePhoneApplication()
        {
            // Returns early on a repeat call, leaving the existing RootFrame and its handlers in
            // place.
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // CompleteInitializePhoneApplication removes itself after the first navigation, so
            // RootVisual is assigned once.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/LocationUIF;component/App.xaml", System.UriKind.Relative));
        }
    }

    public class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Field initializers run before the constructor, so the shared view model is read from
        /// application resources before the page XAML loads.
        /// </summary>
        ViewModel vm = (ViewModel)Application.Current.Resources["ViewModelKey"];
        /// <summary>
        /// Also acts as the "already subscribed" flag in OnNavigatedTo.
        /// </summary>
        MapLayer uifLayer;
        /// <summary>
        /// Each of the four overlays is one dot for one location source, created on that source's
        /// first fix and moved on later fixes.
        /// </summary>
        MapOverlay orionOverlay;
        MapOverlay orionV21Overlay;
        MapOverlay gpsOverlay;
        MapOverlay userOverlay;
        private bool _contentLoaded;

        // Constructor
        public MainPage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // DataContext is reassigned on every navigation, not only the first.
            DataContext = vm;
            // UpdateMenuItems reaches the application bar menu items by index, so they must sit at
            // positions 0 to 3 in the order Prod, Dogfood, Int, Custom.
            UpdateMenuItems();

            // A page can be navigated to more than once. Without this check each return would add
            // another set of handlers and another layer to the map.
            if (uifLayer == null)
            {
                vm.MapSetView += new EventHandler<LocationUIF.Utilities.MapSetViewEventArgs>(vm_MapSetView);
                vm.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(vm_PropertyChanged);
                this.map.Hold += new EventHandler<System.Windows.Input.GestureEventArgs>(map_Hold);
                uifLayer = new MapLayer();
                this.map.Layers.Add(uifLayer);
            }

            System.Windows.Threading.SmartDispatcher.Initialize();
        }

        /// <summary>
        /// Resets the view model's operation; e.Cancel is left unchanged, so back navigation
        /// proceeds as usual.
        /// </summary>
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // cancel operation
            vm.LocationUifReset();
        }

        void vm_MapSetView(object sender, LocationUIF.Utilities.MapSetViewEventArgs e)
        {
            // The event may be raised off the UI thread, and the map may only be touched on the UI
            // thread.
            Dispatcher.BeginInvoke(() =>
                {
                    // Null args mean "use the stored view": the view model's MapCenter and
                    // MapZoomLevel. Otherwise the map fits a bounding rectangle around
                    // e.locationFix.
                    if (e == null)
                    {
                        this.map.SetView(vm.MapCenter, vm.MapZoomLevel, MapAnimationKind.Parabolic);
                        return;
                    }
                    this.map.SetView(LocationRectangle.CreateBoundingRectangle(e.locationFix), MapAnimationKind.Parabolic);
                });
        }

        void vm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Four property names each drive one overlay: OrionLocationFix black,
            // OrionV21LocationFix red, GpsLocationFix blue, UserLocationFix yellow, all 16 pixels.
            // Each lambda reads the view model property when it runs, so it shows the value
            // current at that time, not at the time the event fired.
            if (e.PropertyName == "OrionLocationFix")
            {
                Dispatcher.BeginInvoke(() =>
                {
                    // The first fix creates the overlay and adds it to uifLayer; later fixes only
                    // move it.
                    if (orionOverlay == null)
                    {
                        orionOverlay = CreateOverlay(Colors.Black, 16, vm.OrionLocationFix);
                        this.uifLayer.Add(orionOverlay);
                    }
                    else
                    {
                        orionOverlay.GeoCoordinate = vm.OrionLocationFix;
                    }
                });
            }
            if (e.PropertyName == "OrionV21LocationFix")
            {
                Dispatcher.BeginInvoke(() =>
                {
                    if (orionV21Overlay == null)
                    {
                        orionV21Overlay = CreateOverlay(Colors.Red, 16, vm.OrionV21LocationFix);
                        this.uifLayer.Add(orionV21Overlay);
                    }
                    else
                    {
                        orionV21Overlay.GeoCoordinate = vm.OrionV21LocationFix;
                    }
                });
            }
            if (e.PropertyName == "GpsLocationFix")
            {
                Dispatcher.BeginInvoke(() =>
                {
                    if (gpsOverlay == null)
                    {
                        gpsOverlay = CreateOverlay(Colors.Blue, 16, vm.GpsLocationFix);
                        this.uifLayer.Add(gpsOverlay);
                    }
                    else
                    {
                        gpsOverlay.GeoCoordinate = vm.GpsLocationFix;
                    }
                });
            }
            if (e.PropertyName == "UserLocationFix")
            {
                Dispatcher.BeginInvoke(() =>
                {
                    if (userOverlay == null)
                    {
                        userOverlay = CreateOverlay(Colors.Yellow, 16, vm.UserLocationFix);
                        this.uifLayer.Add(userOverlay);
                    }
                    else
                    {
                        userOverlay.GeoCoordinate = vm.UserLocationFix;
                    }
                });
            }
        }

        void map_Hold(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // A Hold gesture is forwarded only after a location fix. The touch point is converted
            // from map viewport pixels to a geo coordinate and passed as the command parameter.
            if (vm.LocationFixDone)
            {
                vm.MapHoldCommand.Execute(this.map.ConvertViewportPointToGeoCoordinate(e.GetPosition(this.map)));
            }
            else
            {
                // Without a fix the gesture is dropped and only the progress text changes.
                vm.ProgressText = "Don't accept user input without location fix";
            }
        }

        #region event handlers for button controls

        private void StartUif_Click(object sender, EventArgs e)
        {
            // Any exception from the start command is shown with its stack trace instead of
            // reaching Application_UnhandledException.
            try
            {
                vm.StartUifCommand.Execute(null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, "Error", MessageBoxButton.OK);
            }
        }

        private void SendUif_Click(object sender, EventArgs e)
        {
            UserFeedbackPanel.Visibility = System.Windows.Visibility.Visible;
        }

        private void userFeedback_GotFocus(object sender, System.EventArgs e)
        {
            // Clears the placeholder on focus; this also clears text the user typed earlier
            // whenever the box gains focus again.
            userFeedback.Text = string.Empty;
        }

        private void submit_Click(object sender, System.EventArgs e)
        {
            // The text is sent as it stands, so it is the placeholder "Please add your feedback"
            // if the box never got focus.
            vm.SendUifCommand.Execute(this.userFeedback.Text);
            UserFeedbackPanel.Visibility = System.Windows.Visibility.Collapsed;
            // Restores the placeholder text so the next opening of the panel starts from the same
            // state.
            userFeedback.Text = "Please add your feedback";
        }

        private void cancel_Click(object sender, System.EventArgs e)
        {
            UserFeedbackPanel.Visibility = System.Windows.Visibility.Collapsed;
            userFeedback.Text = "Please add your feedback";
        }

        private void inferenceUri_GotFocus(object sender, System.EventArgs e)
        {
            inferenceUri.Text = string.Empty;
        }

        private void ProdEnvironmentMenuItem_Click(object sender, System.EventArgs e)
        {
            // The environment is changed on the view model first, so UpdateMenuItems reads the new
            // value when it marks the current item.
            vm.LocationUif.ServiceEnvironment = Models.ServiceEnvironment.Production;
            UpdateMenuItems();
        }

        private void DogfoodEnvironmentMenuItem_Click(object sender, System.EventArgs e)
        {
            vm.LocationUif.ServiceEnvironment = Models.ServiceEnvironment.Dogfood;
            UpdateMenuItems();
        }

        private void IntEnvironmentMenuItem_Click(object sender, System.EventArgs e)
        {
            vm.LocationUif.ServiceEnvironment = Models.ServiceEnvironment.Int;
            UpdateMenuItems();
        }

        private void CustomEnvironmentMenuItem_Click(object sender, System.EventArgs e)
        {
            // Only shows the panel; the typed URI is applied in changeEnvironmentOk_Click.
            CustomEnvironmentPanel.Visibility = System.Windows.Visibility.Visible;
        }

        private void changeEnvironmentOk_Click(object sender, System.EventArgs e)
        {
            // verify the uri
            try
            {
                // The single-argument Uri constructor throws for text that is not an absolute URI,
                // so a bare host name or relative path is rejected. The instance is discarded;
                // only the check matters.
                new Uri(inferenceUri.Text);
                // Reached only after parsing succeeds, so CustomUri never receives text that the
                // constructor rejected.
                vm.LocationUif.CustomUri = inferenceUri.Text;
                CustomEnvironmentPanel.Visibility = System.Windows.Visibility.Collapsed;
                UpdateMenuItems();
            }
            catch (Exception)
            {
                // On any exception the panel stays open so the user can correct the text.
                MessageBox.Show("Invalid uri, please correct it.", "Error", MessageBoxButton.OK);
            }
        }

        private void changeEnvironmentCancel_Click(object sender, System.EventArgs e)
        {
            CustomEnvironmentPanel.Visibility = System.Windows.Visibility.Collapsed;
        }

        #endregion

        private void UpdateMenuItems()
        {
            // Each label gets " (current)" when it matches the selected environment; with Int
            // selected, item 2 reads "Int environment (current)" and the other three stay plain.
            string[] menuItemText = new string[]{
                (vm.LocationUif.ServiceEnvironment == LocationUIF.Models.ServiceEnvironment.Production ? "Prod environment (current)" : "Prod environment"),
                (vm.LocationUif.ServiceEnvironment == LocationUIF.Models.ServiceEnvironment.Dogfood ? "Dogfood environment (current)" : "Dogfood environment"),
                (vm.LocationUif.ServiceEnvironment == LocationUIF.Models.ServiceEnvironment.Int ? "Int environment (current)" : "Int environment"),
                (vm.LocationUif.ServiceEnvironment == LocationUIF.Models.ServiceEnvironment.Custom ? "Custom environment (current)" : "Custom environment") };
            // Index i matches menu item i, so this loop relies on the XAML order of the four menu
            // items.
            for (int i = 0; i < (menuItemText.Length); i++)
            {
                (ApplicationBar.MenuItems[i] as ApplicationBarMenuItem).Text = menuItemText[i];
            }

            // The progress area is made visible on every call, including the one from
            // OnNavigatedTo. The default branch leaves ProgressText unchanged.
            vm.ProgressVisible = true;
            switch (vm.LocationUif.ServiceEnvironment)
            {
                case Models.ServiceEnvironment.Production:
                    vm.ProgressText = "Prod environment is selected.";
                    break;
                case Models.ServiceEnvironment.Dogfood:
                    vm.ProgressText = "Dogfood environment is selected.";
                    break;
                case Models.ServiceEnvironment.Int:
                    vm.ProgressText = "Int environment is selected.";
                    break;
                case Models.ServiceEnvironment.Custom:
                    vm.ProgressText = "Custom environment is selected.";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws a filled circle of size by size pixels. PositionOrigin (0.5, 0.5) places the
        /// circle's center, not its top-left corner, on the coordinate.
        /// </summary>
        private MapOverlay CreateOverlay(System.Windows.Media.Color color, int size, GeoCoordinate location)
        {
            MapOverlay overlay = new MapOverlay();
            Ellipse el = new Ellipse();

            el.Fill = new SolidColorBrush(color);
            overlay.Content = el;
            el.Width = size;
            el.Height = size;
            overlay.PositionOrigin = new Point(0.5, 0.5);
            overlay.GeoCoordinate = location;

            return overlay;
        }

        #region InitializeComponent
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/LocationUIF;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.map = ((Microsoft.Phone.Maps.Controls.Map)(this.FindName("map")));
            this.UserFeedbackPanel = ((System.Windows.Controls.Grid)(this.FindName("UserFeedbackPanel")));
            this.userFeedback = ((System.Windows.Controls.TextBox)(this.FindName("userFeedback")));
            this.CustomEnvironmentPanel = ((System.Windows.Controls.Grid)(this.FindName("CustomEnvironmentPanel")));
            this.CustomUriTitle = ((System.Windows.Controls.TextBlock)(this.FindName("CustomUriTitle")));
            this.inferenceUri = ((System.Windows.Controls.TextBox)(this.FindName("inferenceUri")));
            this.StartUif = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("StartUif")));
            this.SendUif = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("SendUif")));
            this.ProdEnvironmentMenuItem = ((Microsoft.Phone.Shell.ApplicationBarMenuItem)(this.FindName("ProdEnvironmentMenuItem")));
            this.DogfoodEnvironmentMenuItem = ((Microsoft.Phone.Shell.ApplicationBarMenuItem)(this.FindName("DogfoodEnvironmentMenuItem")));
            this.IntEnvironmentMenuItem = ((Microsoft.Phone.Shell.ApplicationBarMenuItem)(this.FindName("IntEnvironmentMenuItem")));
            this.CustomEnvironmentMenuItem = ((Microsoft.Phone.Shell.ApplicationBarMenuItem)(this.FindName("CustomEnvironmentMenuItem")));
        }
        #endregion

        /// <summary>
        /// Filled by InitializeComponent through FindName and null until it runs.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.Grid ContentPanel;
        internal Microsoft.Phone.Maps.Controls.Map map;
        internal System.Windows.Controls.Grid UserFeedbackPanel;
        internal System.Windows.Controls.TextBox userFeedback;
        internal System.Windows.Controls.Grid CustomEnvironmentPanel;
        internal System.Windows.Controls.TextBlock CustomUriTitle;
        internal System.Windows.Controls.TextBox inferenceUri;
        internal Microsoft.Phone.Shell.ApplicationBarIconButton StartUif;
        internal Microsoft.Phone.Shell.ApplicationBarIconButton SendUif;
        internal Microsoft.Phone.Shell.ApplicationBarMenuItem ProdEnvironmentMenuItem;
        internal Microsoft.Phone.Shell.ApplicationBarMenuItem DogfoodEnvironmentMenuItem;
        internal Microsoft.Phone.Shell.ApplicationBarMenuItem IntEnvironmentMenuItem;
        internal Microsoft.Phone.Shell.ApplicationBarMenuItem CustomEnvironmentMenuItem;
    }

    public class WifiNotAvailableException : Exception
    {
        public WifiNotAvailableException() { }
    }

    /// <summary>
    /// Wraps a failure from the native scanner together with the stage that failed, such as
    /// "BeginScan failed.".
    /// </summary>
    public class WifiScanException : Exception
    {
        public WifiScanException(string message, Exception ex) : base(message, ex) { }
    }

    /// <summary>
    /// Passes cancelled as false and userState as null to the base, so only Error and AccessPoints
    /// carry information.
    /// </summary>
    public sealed class ScanCompletedEventArgs : AsyncCompletedEventArgs
    {
        IList<WifiAccessPoint> _accessPoints = null;

        public ScanCompletedEventArgs(Exception error, IList<WifiAccessPoint> accessPoints)
            : base(error, false, null)
        {
            this._accessPoints = accessPoints;
        }

        public IList<WifiAccessPoint> AccessPoints
        {
            get
            {
                // When Error is set this throws a TargetInvocationException wrapping it, so a
                // failed scan cannot be read as a null list.
                base.RaiseExceptionIfNecessary();
                return _accessPoints;
            }
            private set
            {
                this._accessPoints = value;
            }
        }
    }

    public sealed class AsyncWifiScanner : IDisposable
    {
        /// <summary>
        /// Null until SyncWifiScanner is first read; Dispose sets it back to null, so a later read
        /// would create a new native scanner.
        /// </summary>
        private WifiScanner _syncWifiScanner = null;

        /// <summary>
        /// Raised on a thread-pool thread after WaitForScanUpdate, but on the caller's thread when
        /// BeginScan or AbortScan report a failure.
        /// </summary>
        public event EventHandler<ScanCompletedEventArgs> ScanCompleted;

        public AsyncWifiScanner()
        {
            this._syncWifiScanner = null;
        }

        /// <summary>
        /// NoInlining keeps each native call in its own method, so a failure while the runtime
        /// prepares that method is raised at the call site, inside the callers' try blocks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NativeCreateWifiScanner()
        {
            var scanner = new WifiScanner();
            // The field is assigned only after Initialize returns; if Initialize throws, it stays
            // null and the exception reaches the caller.
            scanner.Initialize();
            this._syncWifiScanner = scanner;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NativeBeginScan()
        {
            // Goes through SyncWifiScanner, which creates the native scanner if none exists yet.
            this.SyncWifiScanner.BeginScan();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NativeWaitForScanUpdate()
        {
            this.SyncWifiScanner.WaitForScanComplete();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private WifiAccessPoint NativeGetAccessPoint(int i)
        {
            return this.SyncWifiScanner.GetAccessPoint(i);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NativeStopScan()
        {
            // Exceptions from StopScan are swallowed, so Dispose and the finally block in
            // WaitForScanUpdate always run to the end.
            try
            {
                this.SyncWifiScanner.StopScan();
            }
            catch (Exception)
            {
            }
        }

        public void BeginScan()
        {
            try
            {
                // Reading SyncWifiScanner here creates and initializes the scanner on first use; a
                // failure there lands in the catch and is reported through ScanCompleted.
                if (this.SyncWifiScanner != null)
                {
                    NativeBeginScan();
                    // Waiting blocks, so it runs on the thread pool and BeginScan returns as soon
                    // as the scan has started.
                    ThreadPool.QueueUserWorkItem((t) =>
                    {
                        WaitForScanUpdate();
                    });
                }
            }
            catch (Exception ex)
            {
                RaiseScanCompletedEvent(new WifiScanException("BeginScan failed.", ex), null);
            }
        }

        public void AbortScan()
        {
            // Checks the field, not the property, so aborting before any scan does not create a
            // native scanner.
            if (this._syncWifiScanner != null)
            {
                try
                {
                    NativeStopScan();
                }
                catch (Exception ex)
                {
                    RaiseScanCompletedEvent(new WifiScanException("StopScan failed.", ex), null);
                }
            }
        }

        private void RaiseScanCompletedEvent(Exception error, IList<WifiAccessPoint> accessPoints)
        {
            // With no subscribers the result or error is dropped.
            if (ScanCompleted != null)
            {
                ScanCompletedEventArgs args = new ScanCompletedEventArgs(error, accessPoints);
                ScanCompleted(this, args);
            }
        }

        private void WaitForScanUpdate()
        {
            try
            {
                // Blocks this pool thread until the native scan reports completion.
                NativeWaitForScanUpdate();

                int count = this.SyncWifiScanner.GetAccessPointCount();
                // With count 0 the list stays empty, and an empty list, not null, is reported with
                // no error.
                List<WifiAccessPoint> accessPoints = new List<WifiAccessPoint>(count);
                if (count > 0)
                {
                    // there are some valid scan result to use
                    for (int i = 0; i < count; i++)
                    {
                        WifiAccessPoint ap = NativeGetAccessPoint(i);
                        accessPoints.Add(ap);
                    }
                }

                // Notify scan result 
                RaiseScanCompletedEvent(null, accessPoints);
            }
            catch (Exception ex)
            {
                RaiseScanCompletedEvent(new WifiScanException("WaitForScan failed", ex), null);
            }
            finally
            {
                // Stop scan once the data has been retrieved
                NativeStopScan();
            }
        }

        public void Dispose()
        {
            // Stops any running scan and drops the reference; the next use of the property would
            // build a fresh scanner.
            if (this._syncWifiScanner != null)
            {
                NativeStopScan();
                this._syncWifiScanner = null;
            }

            GC.SuppressFinalize(this);
        }

        private WifiScanner SyncWifiScanner
        {
            get
            {
                // Creates the scanner on the first read, so every caller of this property may
                // trigger native initialization.
                if (this._syncWifiScanner == null)
                {
                    NativeCreateWifiScanner();
                }
                return this._syncWifiScanner;
            }
        }
    }
}
