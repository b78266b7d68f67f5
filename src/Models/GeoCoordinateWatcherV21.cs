/*
 * Turns a Wi-Fi scan into a position. Start clears the collected access points and begins a scan.
 * The scan-completed handler copies the access points and submits a fingerprint request, and that
 * request's completion handler raises PositionChanged. Every outcome reaches subscribers through
 * that one event, carrying either a GeoPosition with a text summary or an exception. The access
 * point list, the service address set by Start and a single reused GeoCoordinate are shared across
 * these steps, so Start must run before a request is built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Device.Location;
using System.Diagnostics.CodeAnalysis;
using System.IO.IsolatedStorage;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Threading;
using LocationUIF.InferenceServiceV21;
using NativeLocationUIF;
using Detection = LocationUIF.InferenceServiceV21.Detection;

namespace LocationUIF.Models
{
    /// <summary>
    /// This class is the wrapper for the glue/simulation code.  It is independent of the UI.
    /// </summary>
    public class GeoCoordinateWatcherV21
    {
        /// <summary>
        /// Filled by wifiScanner_ScanCompleted and emptied by InferenceReset when Start runs; each
        /// fingerprint is built from whatever it holds at request time.
        /// </summary>
        private List<WifiAccessPoint> accessPoints = new List<WifiAccessPoint>();
        private readonly Guid Wp7ApplicationId;
        private readonly Guid ClientGuid;
        private AsyncWifiScanner wifiScanner;
        public AsyncWifiScanner WifiScanner { get { return wifiScanner; }}
        private string serviceUrl;
        /// <summary>
        /// One instance is updated and handed out for every resolved position, so a position passed
        /// to an earlier subscriber call shows the coordinates of the latest response.
        /// </summary>
        private GeoCoordinate orion = new GeoCoordinate();
        private event EventHandler<GeoCoordinateWatcherEventArgs<GeoCoordinate>> gcwPositionChanged;

        /// <summary>
        /// The scanner is subscribed to once, here; every scan started by Start reports back
        /// through wifiScanner_ScanCompleted.
        /// </summary>
        public GeoCoordinateWatcherV21(Guid applicationGuid, Guid clientGuid)
        {
            Wp7ApplicationId = applicationGuid;
            ClientGuid = clientGuid;
            wifiScanner = new AsyncWifiScanner();
            wifiScanner.ScanCompleted += wifiScanner_ScanCompleted;
        }

        /// <summary>
        /// Custom accessors forward to gcwPositionChanged so the class can check for subscribers
        /// before building event arguments.
        /// </summary>
        public event EventHandler<GeoCoordinateWatcherEventArgs<GeoCoordinate>> PositionChanged
        {
            add { gcwPositionChanged += value; }
            remove { gcwPositionChanged -= value; }
        }

        /// <summary>
        /// Kick off a location request.
        /// </summary>
        /// <param name="url">The URL to route to</param>
        public void Start(string url)
        {
            // Stored before the scan starts because SubmitV21InferenceRequest reads it when the
            // scan completes; calling that method before any Start leaves it null.
            serviceUrl = url;
            InferenceReset();
            wifiScanner.BeginScan();
        }
        public void Stop()
        {
            // Only the scan is aborted; a request already sent is not tracked here, so its
            // completion still raises PositionChanged.
            wifiScanner.AbortScan();
        }

        private void InferenceReset()
        {
            accessPoints.Clear();
        }

        public void SubmitV21InferenceRequest()
        {
            // A fresh TrackingId is generated per request, while Timestamp, Authorization and
            // MarketIdentifier stay at their defaults.
            var requestHeader = new RequestHeader
            {
                ApplicationId = Wp7ApplicationId,
                TrackingId = Guid.NewGuid(),
                DeviceProfile = new DeviceProfile
                {
                    ClientGuid = ClientGuid,
                    DeviceType = "",
                    ExtendedDeviceInfo = "Silverlight client",
                    LFVersion = "",
                    OSVersion = "",
                    Platform = ""
                }
            };

            InferenceServiceV21.TileParameters tileParameters = new InferenceServiceV21.TileParameters
            {
                BeaconGroupMask = "GsmWifiCdma",
                BlobType = "Wm7Hash1XmlText",
                DeltaType = "Complete",
                EncodingType = "CDATA",
                IncludeTileData = "Complete"
            };

            var fingerprint = GetV21BeaconFingerprint();

            BasicHttpSecurityMode securityMode = serviceUrl.StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
            // Buffer and message limits are raised to int.MaxValue so large responses are not
            // rejected, and open, send and receive each time out after 30 seconds.
            var binding = new BasicHttpBinding(securityMode) { MaxBufferSize = int.MaxValue, MaxReceivedMessageSize = int.MaxValue };
            binding.OpenTimeout = new TimeSpan(0, 0, 30);
            binding.SendTimeout = new TimeSpan(0, 0, 30);
            binding.ReceiveTimeout = new TimeSpan(0, 0, 30);

            EndpointAddress endPointAddress = new EndpointAddress(serviceUrl);
            // A new client and handler subscription are created for every request; the result
            // arrives in ClientV21_GetLocationUsingFingerprintCompleted.
            LocationInferenceServiceV21Client client = new LocationInferenceServiceV21Client(binding, endPointAddress);

            client.GetLocationUsingFingerprintCompleted += ClientV21_GetLocationUsingFingerprintCompleted;
            client.GetLocationUsingFingerprintAsync(requestHeader, tileParameters, fingerprint);
        }

        /// <summary>
        /// Builds one Wifi7 detection per collected access point, carrying only its reformatted
        /// BSSID; with no access points the Detections array is empty.
        /// </summary>
        public BeaconFingerprint GetV21BeaconFingerprint()
        {
            var detections = new Collection<Detection>();

            foreach (var ap in accessPoints)
            {
                var detection = new Wifi7()
                {
                    BssId = this.ConvertBssid(ap.Bssid)
                };

                detections.Add(detection);
            }

            BeaconFingerprint fingerprint = new BeaconFingerprint()
            {
                Detections = detections.ToArray()
            };

            return fingerprint;
        }

        /// <summary>
        /// Splits the first 12 characters into six two-character groups joined by colons, e.g.
        /// "001A2B3C4D5E" becomes "00:1A:2B:3C:4D:5E". Extra characters are ignored, and a string
        /// shorter than 12 throws from Substring.
        /// </summary>
        private string ConvertBssid(string bssid)
        {
            string formattedBssid = "{0}:{1}:{2}:{3}:{4}:{5}";
            formattedBssid = string.Format(formattedBssid,
                bssid.Substring(0, 2),
                bssid.Substring(2, 2),
                bssid.Substring(4, 2),
                bssid.Substring(6, 2),
                bssid.Substring(8, 2),
                bssid.Substring(10, 2));

            return formattedBssid;
        }

        /// <summary>
        /// Raises PositionChanged exactly once per completed call when anyone is subscribed. On
        /// success it carries the position. If reading the result throws, it carries the caught
        /// exception and partial output. Otherwise it carries an InferenceRequestNoResultException.
        /// </summary>
        void ClientV21_GetLocationUsingFingerprintCompleted(object sender, GetLocationUsingFingerprintCompletedEventArgs e)
        {
            // With no subscribers the result is dropped unread, so handlers added later never see
            // it.
            if (gcwPositionChanged == null)
            {
                return;
            }
            
            // Accumulates a status summary line by line. It goes to subscribers on success or with
            // an exception, but the no-result path discards it.
            var output = string.Empty;
            try
            {

                if (e.Result != null)
                {

                    // The request-level response status.
                    // ResponseStatus.Ok when the server has fielded the request without serious error.
                    // ResponseStatus.UnAuthorized when the client purposely sent invalid request parameters.
                    // ResponseStatus.Error when an error occurred on the server
                    // There are no other possibilities, so if Result is null, then something bad happened.
                    output = string.Format("ResponseStatus: {0}{1}", e.Result.ResponseStatus, Environment.NewLine);

                    // If the returned LocationResult is not null, then parse it for the position
                    if (e.Result.LocationResult != null)
                    {

                        // The resolver-level status.  This tells which "algorithm" the position came from.
                        if (e.Result.LocationResult.ResolverStatus != null)
                        {
                            output += string.Format("ResolverSource: {0}, ResolverStatus: {1}{2}",
                                e.Result.LocationResult.ResolverStatus.Source,
                                e.Result.LocationResult.ResolverStatus.Status,
                                Environment.NewLine);
                        }

                        // If the position is known, then set it here.
                        if (e.Result.LocationResult.ResolvedPosition != null)
                        {
                            var latitude = e.Result.LocationResult.ResolvedPosition.Latitude;
                            var longitude = e.Result.LocationResult.ResolvedPosition.Longitude;
                            // The uncertainty only goes into the summary text; the shared
                            // GeoCoordinate receives latitude and longitude alone.
                            var uncertainty = e.Result.LocationResult.RadialUncertainty; // in meters

                            orion.Latitude = latitude;
                            orion.Longitude = longitude;

                            output += string.Format("Latitude: {0}, Longitude: {1}, Error radius: {2}m{3}", latitude, longitude, uncertainty, Environment.NewLine);
                            output += string.Format("Tracking Id: {0}{1}", e.Result.LocationResult.TrackingId.ToString(), Environment.NewLine);


                            // The GeoPosition timestamp is left at its default, and the event
                            // arguments carry no error plus the summary text.
                            GeoPosition<GeoCoordinate> geopos = new GeoPosition<GeoCoordinate>();
                            geopos.Location = orion;
                            var args = new GeoCoordinateWatcherEventArgs<GeoCoordinate>(null, geopos, output);
                            gcwPositionChanged(this, args);
                            return;
                        }
                    }

                } 
            }
            catch (Exception ex)
            {
                var args = new GeoCoordinateWatcherEventArgs<GeoCoordinate>(ex, null, output);
                gcwPositionChanged(this, args);
                return;
            }
            // Reached when Result, LocationResult or ResolvedPosition is null; subscribers get an
            // InferenceRequestNoResultException and null output.
            var noResultException = new InferenceRequestNoResultException("No observations");
            var noResultArgs = new GeoCoordinateWatcherEventArgs<GeoCoordinate>(noResultException, null, null);
            gcwPositionChanged(this, noResultArgs);
        }

        /// <summary>
        /// Carries a scan result through to a request. Any failure, whether too few access points
        /// or an exception while building or sending the request, is reported through
        /// PositionChanged when someone is subscribed and otherwise dropped.
        /// </summary>
        void wifiScanner_ScanCompleted(object sender, ScanCompletedEventArgs e)
        {
            try
            {
                // At least two access points are required, so null, empty and single-access-point
                // results are rejected.
                if (e.AccessPoints == null || e.AccessPoints.Count <= 1)
                {
                    throw new WifiNotEnoughAccessPointsException();
                }

                // Appends rather than replaces, relying on Start having cleared the list.
                foreach (var ap in e.AccessPoints)
                {
                    accessPoints.Add(ap);
                }

                try
                {
                    // Assume the use of the V21 service.
                    this.SubmitV21InferenceRequest();
                }
                catch (Exception ex)
                {
                    // Failures from building or sending the request, such as a BSSID shorter than
                    // 12 characters, reach subscribers wrapped in InferenceRequestException with
                    // the original as inner exception.
                    throw new InferenceRequestException("SubmitV21InferenceRequest failed.", ex);
                }
            }
            catch (Exception ex)
            {
                if (gcwPositionChanged != null)
                {
                    var args = new GeoCoordinateWatcherEventArgs<GeoCoordinate>(ex, null, null);
                    gcwPositionChanged(this, args);
                }
            }
        }
    }
}
