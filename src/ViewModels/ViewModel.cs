/*
 * Runs one field test as a chain of three position stages and exposes the results for binding.
 * StartUifAction stops the old watchers and starts the V21 watcher. Its position handler stores
 * the fix and, only on success, starts the default-accuracy orion watcher, whose handler in turn
 * starts the high-accuracy gps watcher. Each stage stores its fix in the shared LocationUifModel,
 * recenters the map through MapSetView and updates the progress properties; the GPS stage ends the
 * chain by computing its distance to the earlier fixes. MapHoldAction and SendUifAction later read
 * the same model to add the tapped position and mail the report.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Device.Location;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using LocationUIF.Models;
using LocationUIF.Utilities;
using Microsoft.Phone.Info;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Shell;
using System.Windows.Threading;
using System.ServiceModel;
using LocationUIF.InferenceServiceV21;
using Microsoft.Xna.Framework;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Linq;

namespace LocationUIF.ViewModels
{
    /// <summary>
    /// Each bindable property raises its change notification only when the new value differs, so
    /// assigning the same value again causes no UI update.
    /// </summary>
    public class ViewModel : ViewModelBase
    {
        #region public variables

        /// <summary>
        /// Zoom applied whenever a fix recenters the map.
        /// </summary>
        public static readonly double DefaultZoomLevel = 18;

        /// <summary>
        /// Raised with null event args after the V21 fix and with a coordinate list after the later
        /// fixes, so handlers must accept a null argument.
        /// </summary>
        public event EventHandler<MapSetViewEventArgs> MapSetView;

        #endregion

        #region private variables

        /// <summary>
        /// Both watchers live as long as the view model and are reused on every run;
        /// LocationUifReset stops them before a new run.
        /// </summary>
        GeoCoordinateWatcher orion = new GeoCoordinateWatcher(GeoPositionAccuracy.Default);
        GeoCoordinateWatcher gps = new GeoCoordinateWatcher(GeoPositionAccuracy.High);

        /// <summary>
        /// A startup count is how many position events a stage waits for before taking one as its
        /// fix. locationFixStartUpCount counts the events in the current stage and is shared by the
        /// orion and GPS stages; this works because it returns to 0 whenever a fix is taken.
        /// </summary>
        int orionFixStartUpCount;
        int gpsFixStartUpCount;
        int locationFixStartUpCount;

        /// <summary>
        /// Created on the first run and kept for later runs.
        /// </summary>
        GeoCoordinateWatcherV21 orionV21;

        LocationUifModel locationUif;
        bool locationFixDone;

        GeoCoordinate mapCenter;
        double mapZoomLevel;

        bool progressVisible;
        bool progressIndeterminate;
        string progressText;
        double progressValue;

        #endregion

        #region public accessors

        public int OrionFixStartUpCount
        {
            get { return orionFixStartUpCount; }
            set
            {
                if (orionFixStartUpCount != value)
                {
                    orionFixStartUpCount = value;
                    RaisePropertyChanged("OrionFixStartUpCount");
                }
            }
        }

        public int GpsFixStartUpCount
        {
            get { return gpsFixStartUpCount; }
            set
            {
                if (gpsFixStartUpCount != value)
                {
                    gpsFixStartUpCount = value;
                    RaisePropertyChanged("GpsFixStartUpCount");
                }
            }
        }

        public LocationUifModel LocationUif
        {
            get { return locationUif; }
            set
            {
                if (locationUif != value)
                {
                    locationUif = value;
                    RaisePropertyChanged("LocationUif");
                }
            }
        }

        public bool LocationFixDone
        {
            get { return locationFixDone; }
            set
            {
                if (locationFixDone != value)
                {
                    locationFixDone = value;
                    RaisePropertyChanged("LocationFixDone");
                }
            }
        }

        /// <summary>
        /// Forwards to the Location of the model's fix object, so LocationUif and its
        /// OrionLocationFix must be non-null before any read or write; the V21, GPS and user
        /// properties below follow the same rule.
        /// </summary>
        public GeoCoordinate OrionLocationFix
        {
            get { return LocationUif.OrionLocationFix.Location; }
            set 
            {
                if(LocationUif.OrionLocationFix.Location != value)
                {
                    LocationUif.OrionLocationFix.Location = value;
                    RaisePropertyChanged("OrionLocationFix");
                }
            }
        }

        public GeoCoordinate OrionV21LocationFix
        {
            get { return LocationUif.OrionV21LocationFix.Location; }
            set
            {
                if (LocationUif.OrionV21LocationFix.Location != value)
                {
                    LocationUif.OrionV21LocationFix.Location = value;
                    RaisePropertyChanged("OrionV21LocationFix");
                }
            }
        }

        public GeoCoordinate GpsLocationFix
        {
            get { return LocationUif.GpsLocationFix.Location; }
            set
            {
                if (LocationUif.GpsLocationFix.Location != value)
                {
                    LocationUif.GpsLocationFix.Location = value;
                    RaisePropertyChanged("GpsLocationFix");
                }
            }
        }

        public GeoCoordinate UserLocationFix
        {
            get { return LocationUif.UserLocationFix.Location; }
            set 
            {
                if(LocationUif.UserLocationFix.Location != value)
                {
                    LocationUif.UserLocationFix.Location = value;
                    RaisePropertyChanged("UserLocationFix");
                }
            }
        }

        public GeoCoordinate MapCenter
        {
            get { return mapCenter; }
            set
            {
                if (mapCenter != value)
                {
                    mapCenter = value;
                    RaisePropertyChanged("MapCenter");
                }
            }
        }

        public double MapZoomLevel
        {
            get { return mapZoomLevel; }
            set
            {
                if (mapZoomLevel != value)
                {
                    mapZoomLevel = value;
                    RaisePropertyChanged("MapZoomLevel");
                }
            }
        }

        public bool ProgressVisible
        {
            get { return progressVisible; }
            set
            {
                if (progressVisible != value)
                {
                    progressVisible = value;
                    RaisePropertyChanged("ProgressVisible");
                }
            }
        }

        public bool ProgressIndeterminate
        {
            get { return progressIndeterminate; }
            set
            {
                if (progressIndeterminate != value)
                {
                    progressIndeterminate = value;
                    RaisePropertyChanged("ProgressIndeterminate");
                }
            }
        }

        public string ProgressText
        {
            get { return progressText; }
            set
            {
                if (progressText != value)
                {
                    progressText = value;
                    RaisePropertyChanged("ProgressText");
                }
            }
        }

        public double ProgressValue
        {
            get { return progressValue; }
            set
            {
                if (progressValue != value)
                {
                    progressValue = value;
                    RaisePropertyChanged("ProgressValue");
                }
            }
        }

        /// <summary>
        /// Bound from the view: SendUifCommand expects the feedback text as its parameter and
        /// MapHoldCommand a GeoCoordinate.
        /// </summary>
        public ICommand StartUifCommand { get; set; }
        public ICommand SendUifCommand { get; set; }
        public ICommand MapHoldCommand { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// LocationUif must exist before GetAppInfo writes into it. The progress fields are set
        /// directly rather than through their properties, so construction raises no change
        /// notifications for them.
        /// </summary>
        public ViewModel()
        {
            CommandSetup();
            LocationUif = new LocationUifModel();
            GetAppInfo();
            OrionFixStartUpCount = 1;
            GpsFixStartUpCount = 1;
            progressIndeterminate = false;
            progressVisible = false;
            progressText = string.Empty;
        }

        #endregion

        #region private methods

        void CommandSetup()
        {
            StartUifCommand = new DelegateCommand(StartUifAction);
            SendUifCommand = new DelegateCommand(SendUifAction);
            MapHoldCommand = new DelegateCommand(MapHoldAction);
        }

        /// <summary>
        /// ApplicationId must parse as a Guid, or the watcher construction throws FormatException.
        /// </summary>
        void StartUifAction(object p)
        {
            if (orionV21 == null)
            {
                orionV21 = new GeoCoordinateWatcherV21(
                    new Guid(LocationUif.ApplicationId), new Guid("12C03B8E-D15D-49A9-9DE4-B16A3807518B"));
            }
            // Reset comes first so watchers from a previous run are stopped and the report's debug
            // text holds only this run.
            LocationUifReset();
            GetOrionLocation();
        }

        void SendUifAction(object p)
        {
            // A parameter that is not a string becomes null feedback, which the report writes as
            // empty text.
            new EmailTask(LocationUif, p as string);
        }

        void MapHoldAction(object p)
        {
            // The tapped point replaces any earlier one. Offsets are computed only once both the
            // location framework and GPS fixes exist, which is after the full chain has run.
            UserLocationFix = p as GeoCoordinate;

            if (OrionLocationFix != null && GpsLocationFix != null)
            {
                // GetDistanceTo returns meters. Each hold appends three more debug lines, so
                // repeated taps build up in the report until the next run clears DebugInfo.
                LocationUif.UserOrionOffset= UserLocationFix.GetDistanceTo(OrionLocationFix);
                LocationUif.UserOrionV21Offset = UserLocationFix.GetDistanceTo(OrionV21LocationFix);
                LocationUif.UserGpsOffset = UserLocationFix.GetDistanceTo(GpsLocationFix);

                LocationUif.DebugInfo += "User/LocationFramework offset: " + LocationUif.UserOrionOffset + " meters" + Environment.NewLine;
                LocationUif.DebugInfo += "User/OrionV21 offset: " + LocationUif.UserOrionV21Offset + " meters" + Environment.NewLine;
                LocationUif.DebugInfo += "User/GPS offset: " + LocationUif.UserGpsOffset + " meters" + Environment.NewLine;

                // F2 rounds each distance to two places, so 3.14159 becomes "3.14". The order here
                // is V21, framework, GPS, unlike the debug lines above.
                ProgressText = String.Format("User/(OrionV21, LocationFramework, GPS) offset: ({0:F2},{1:F2},{2:F2}) meters", LocationUif.UserOrionV21Offset, LocationUif.UserOrionOffset, LocationUif.UserGpsOffset);
            }
        }

        void GetAppInfo()
        {
            // Fixed identifier; it must stay in Guid form because StartUifAction parses it.
            LocationUif.ApplicationId = "{4D5045BE-C4AC-4961-96DB-1DBD30974FDF}";
        }

        static string GetDeviceId()
        {
            byte[] deviceId = null;
            object uniqueId;
            if (DeviceExtendedProperties.TryGetValue("DeviceUniqueId", out uniqueId))
            {
                deviceId = (byte[])uniqueId;
            }
            return Convert.ToBase64String(deviceId);
        }

        /// <summary>
        /// The stored value must be at least 34 characters long; the 32 characters after the
        /// 2-character prefix are returned, so a 34-character value yields characters 2 through 33.
        /// A value that is missing, null or shorter gives null.
        /// </summary>
        public static string GetUserId()
        {
            const int expectedAnidLength = 32; // anid is exactly 32.
            const int anidOffsetChars = 2; // anid begins with "A=". // Start after '='.
            object userAnid;
            if (UserExtendedProperties.TryGetValue("ANID", out userAnid)
                && userAnid != null
                && userAnid.ToString().Length >= (expectedAnidLength + anidOffsetChars))
            {
                return userAnid.ToString().Substring(anidOffsetChars, expectedAnidLength);
            }
            return null;
        }

        /// <summary>
        /// Reads the app manifest from the package, takes the ProductID of the first App element
        /// and normalizes it through Guid, so a braced uppercase ID comes back in lowercase
        /// hyphenated form without braces. When no App element exists or the ID is empty, the
        /// string form of Guid.Empty is returned.
        /// </summary>
        public static string GetApplicationId()
        {
            using (var input = TitleContainer.OpenStream("WMAppManifest.xml"))
            {
                var document = XElement.Load(input);
                string productId = (from app in document.Descendants("App")
                                    select app.Attribute("ProductID").Value).FirstOrDefault();

                if (string.IsNullOrEmpty(productId))
                {
                    return Guid.Empty.ToString();
                }

                return new Guid(productId).ToString();
            }
        }

        /// <summary>
        /// Stops all three watchers and clears DebugInfo so the report holds only lines from the
        /// coming run.
        /// </summary>
        public void LocationUifReset()
        {
            orion.Stop();
            gps.Stop();
            if (orionV21 != null)
            {
                StopV21Service(orionV21, OnOrionV21PositionChanged);
            }
            LocationUif.DebugInfo = string.Empty;
        }

        void GetOrionLocation()
        {
            // Start time of the run, reported as UtcTime.
            LocationUif.UifTime = DateTime.UtcNow;
            ProgressText = "Getting Orion V21 fix...";
            ProgressVisible = true;
            // Stays indeterminate until the first position event arrives.
            ProgressIndeterminate = true;
            StartV21Service(orionV21, OnOrionV21PositionChanged);
        }

        /// <summary>
        /// The catch of TargetInvocationException maps failures from the V21 request to progress
        /// text. Only a pass through the try block without an exception sets v21FixReceived and
        /// starts the next stage.
        /// </summary>
        void OnOrionV21PositionChanged(object sender, GeoCoordinateWatcherEventArgs<GeoCoordinate> e)
        {
            bool v21FixReceived = false;

            ProgressIndeterminate = false;

            try
            {
                // Only latitude and longitude are kept; the altitude and accuracy of the V21
                // position are dropped.
                GeoCoordinate loc = new GeoCoordinate(e.Position.Location.Latitude, e.Position.Location.Longitude);

                OrionV21LocationFix = loc;
                MapCenter = loc;
                MapZoomLevel = DefaultZoomLevel;

                if (MapSetView != null)
                {
                    MapSetView(this, null);
                }

                v21FixReceived = true;
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Unwraps nested TargetInvocationExceptions down to the first other exception,
                // whose type picks the message. For example, a TargetInvocationException around a
                // WifiNotEnoughAccessPointsException reports too few access points.
                System.Exception innerException = ex.InnerException;
                while (innerException is System.Reflection.TargetInvocationException)
                {
                    innerException = innerException.InnerException;
                }

                if (innerException is WifiScanException)
                {
                    // The HResult that is tested and shown comes from the scan exception's inner
                    // exception.
                    innerException = innerException.InnerException;

                    if ((uint)innerException.HResult == 0x8007139F)
                    {
                        // Wifi has been turned off, need to turn Wifi on.
                        ProgressText = "Wifi is not turned on.";
                    }
                    else
                    {
                        ProgressText = String.Format("Wifi scan failed. HResult=0x{0:x}", innerException.HResult);
                    }
                }
                else if (innerException is WifiNotEnoughAccessPointsException)
                {
                    ProgressText = "Less than 2 visible access points.";
                }
                else if (innerException is InferenceRequestException)
                {
                    ProgressText = "Orion V21 inference request failed.";
                    this.ShowError("Inference request failed." + innerException.InnerException.Message);
                }
                else if (innerException is InferenceRequestNoResultException)
                {
                    ProgressText = "Orion V21 inference service returns no result.";
                }
                else if (innerException is CommunicationException)
                {
                    ProgressText = "Orion V21 server communication error.";
                }
                else
                {
                    ProgressText = "Orion V21 inference request failed.";
                    this.ShowError("Orion V21 inference request failed." + innerException.Message + innerException.StackTrace);
                }
            }
            catch (Exception ex)
            {
                // Any other failure ends the chain here, showing the inner stack trace when there
                // is one.
                ProgressIndeterminate = false;
                ProgressText = "Orion V21 request failed.";
                if (ex.InnerException != null)
                    this.ShowError("Orion V21 request failed." + ex.InnerException.StackTrace);
                else
                    this.ShowError("Orion V21 request failed." + ex.StackTrace);
            }

            // Starting the framework watcher only after a V21 fix keeps the stages in order; on
            // failure the run stops and the progress text keeps the error.
            if (v21FixReceived)
            {
                try
                {
                    StartService(orion, OnOrionPositionChanged);
                    ProgressIndeterminate = true;
                    ProgressText = "Getting Location Framework fix...";
                }
                catch (Exception)
                {
                    ProgressIndeterminate = false;
                    ProgressText = "Getting Location Framework fix failed.";
                }
            }
        }

        void OnOrionPositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            ProgressIndeterminate = false;
            // Computed before LocationFixSkip increments the counter, so with a startup count of 3
            // the bar shows 0, 1/3 and 2/3 over the three events.
            ProgressValue = (double)locationFixStartUpCount / orionFixStartUpCount;
            if (!LocationFixSkip(orionFixStartUpCount)) return;

            // Unsubscribes and stops at once so later events from this watcher cannot overwrite
            // the fix or advance the shared counter.
            StopService(orion, OnOrionPositionChanged);

            GeoCoordinate loc = new GeoCoordinate(e.Position.Location.Latitude, e.Position.Location.Longitude);

            OrionLocationFix = loc;
            MapCenter = loc;
            MapZoomLevel = DefaultZoomLevel;

            if (MapSetView != null)
            {
                // Sends both the framework and V21 fixes to MapSetView handlers.
                ObservableCollection<GeoCoordinate> locationFix = new ObservableCollection<GeoCoordinate>();
                locationFix.Add(OrionLocationFix);
                locationFix.Add(OrionV21LocationFix);
                MapSetView(this, new MapSetViewEventArgs(locationFix));
            }

            // The GPS stage starts only after the framework fix is stored, because its offsets
            // below need that fix.
            StartService(gps, OnGpsPositionChanged);
            ProgressIndeterminate = true;
            ProgressText = "Getting GPS fix...";
        }

        void OnGpsPositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            ProgressIndeterminate = false;
            ProgressValue = (double)locationFixStartUpCount / gpsFixStartUpCount;
            if (!LocationFixSkip(gpsFixStartUpCount)) return;

            StopService(gps, OnGpsPositionChanged);

            GeoCoordinate loc = new GeoCoordinate(e.Position.Location.Latitude, e.Position.Location.Longitude);
            GpsLocationFix = loc;

            if (MapSetView != null)
            {
                ObservableCollection<GeoCoordinate> locationFix = new ObservableCollection<GeoCoordinate>();
                locationFix.Add(OrionLocationFix);
                locationFix.Add(OrionV21LocationFix);
                locationFix.Add(GpsLocationFix);
                MapSetView(this, new MapSetViewEventArgs(locationFix));
            }

            // Distances in meters to both earlier fixes; GpsOrionV21Offset relies on the V21 fix
            // stored in the first stage.
            LocationUif.GpsOrionOffset = GpsLocationFix.GetDistanceTo(OrionLocationFix);
            LocationUif.GpsOrionV21Offset = GpsLocationFix.GetDistanceTo(OrionV21LocationFix);

            LocationUif.DebugInfo += "GPS/LocationFramework offset: " + LocationUif.GpsOrionOffset + " meters" + Environment.NewLine;
            LocationUif.DebugInfo += "GPS/OrionV21 offset: " + LocationUif.GpsOrionV21Offset + " meters" + Environment.NewLine;

            ProgressText = "GPS/OrionV21 offset: " + LocationUif.GpsOrionV21Offset.ToString("F2") + " meters";
            ProgressText += "; GPS/LocationFramework offset: " + LocationUif.GpsOrionOffset.ToString("F2") + " meters";

            // Clears the bar while leaving the result text visible.
            ProgressValue = 0;
            ProgressVisible = true;

            LocationFixDone = true;
        }

        /// <summary>
        /// Returns true when the current event should be taken as the fix. With a count of 1, the
        /// counter goes from 0 to 1, is not below 1, and so resets to 0 and returns true on the
        /// first event. With a count of 2, the first event returns false and the second true.
        /// </summary>
        bool LocationFixSkip(int fixStartUpCount)
        {
            locationFixStartUpCount++;
            if (locationFixStartUpCount < fixStartUpCount)
            {
                return false;
            }
            else
            {
                locationFixStartUpCount = 0;
                return true;
            }
        }

        /// <summary>
        /// The handler is attached before Start so any position event raised by Start reaches it.
        /// Start uses the service address held in LocationUif.Uri, and failures thrown directly by
        /// Start are turned into progress text here.
        /// </summary>
        void StartV21Service(GeoCoordinateWatcherV21 watcher, EventHandler<GeoCoordinateWatcherEventArgs<GeoCoordinate>> positionChangeEvent)
        {
            watcher.PositionChanged += positionChangeEvent;
            try
            {
                watcher.Start(LocationUif.Uri);
                ProgressVisible = true;
            }
            catch (WifiScanException ex)
            {
                // Same HResult test as in the handler, applied to the exception caught here.
                if ((uint)ex.InnerException.HResult == 0x8007139F)
                {
                    // Wifi has been turned off, need to turn Wifi on.
                    ProgressText = "Wifi is not turned on.";
                }
                else
                {
                    ProgressText = String.Format("Wifi scan failed. HResult=0x{0:x}", ex.InnerException.HResult);
                }
            }
            catch (WifiNotEnoughAccessPointsException)
            {
                ProgressText = "Less than 2 visible access points.";
            }
            catch (InferenceRequestException ex)
            {
                ProgressText = "Inference request failed.";
                this.ShowError("Orion V21 request failed." + ex.InnerException.Message);
            }
            catch (Exception ex)
            {
                ProgressText = "Orion V21 request failed.";
                this.ShowError("Orion V21 request failed." + ex.Message);
            }
        }

        void StopV21Service(GeoCoordinateWatcherV21 watcher, EventHandler<GeoCoordinateWatcherEventArgs<GeoCoordinate>> positionChangeEvent)
        {
            try
            {
                watcher.PositionChanged -= positionChangeEvent;
                watcher.Stop();
            }
            catch (WifiScanException ex)
            {
                if ((uint)ex.InnerException.HResult == 0x8007139F)
                {
                    // Wifi has been turned off, need to turn Wifi on.
                    ProgressText = "Wifi is not turned on.";
                }
                else
                {
                    ProgressText = String.Format("Wifi scan failed. HResult=0x{0:x}", ex.InnerException.HResult);
                }
            }
            catch (WifiNotEnoughAccessPointsException)
            {
                ProgressText = "Less than 2 visible access points.";
            }
            catch (InferenceRequestException ex)
            {
                ProgressText = "Inference request failed.";
                this.ShowError("Orion V21 request failed." + ex.InnerException.Message);
            }
            catch (Exception ex)
            {
                ProgressText = "Orion V21 request failed.";
                this.ShowError("Orion V21 request failed." + ex.Message);
            }
        }

        void StartService(GeoCoordinateWatcher watcher, EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> positionChangeEvent)
        {
            watcher.PositionChanged += positionChangeEvent;
            // A threshold of 0 lets every position report raise an event, which the startup
            // counting relies on.
            watcher.MovementThreshold = 0;
            watcher.Start();
            ProgressVisible = true;
        }

        void StopService(GeoCoordinateWatcher watcher, EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> positionChangeEvent)
        {
            watcher.PositionChanged -= positionChangeEvent;
            watcher.Stop();
            // Hides the progress indicator; each caller shows it again when the next stage starts
            // or the result is ready.
            ProgressVisible = false;
        }

        /// <summary>
        /// Queues the message box through SmartDispatcher instead of showing it inline, so it can
        /// be called from position callbacks.
        /// </summary>
        private void ShowError(string errorMessage)
        {
            System.Windows.Threading.SmartDispatcher.BeginInvoke(() =>
            {
                MessageBox.Show(errorMessage);               
            });
        }

        #endregion
    }
}
