// Stand-in for the phone's devices: System.Device.Location (GeoCoordinate, GeoCoordinateWatcher, which
// reports the positions of location.txt in the feed folder) and the native Wi-Fi scanner
// NativeLocationUIF.WifiScanner, which reports the access points of wifi.txt in the feed folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Phone;

namespace System.Device.Location
{
    public enum GeoPositionAccuracy { Default, High }

    public class GeoCoordinate : IEquatable<GeoCoordinate>
    {
        const double EarthRadius = 6376500.0; // metres

        public GeoCoordinate() : this(double.NaN, double.NaN) { }

        public GeoCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = double.NaN;
            HorizontalAccuracy = double.NaN;
            VerticalAccuracy = double.NaN;
        }

        /// <summary>
        /// No range check here, unlike System.Device.Location, whose setter throws
        /// ArgumentOutOfRangeException for a latitude outside -90 to 90; Longitude likewise takes
        /// any value, where the library allows only -180 to 180.
        /// </summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Altitude { get; set; }

        public double HorizontalAccuracy { get; set; }

        public double VerticalAccuracy { get; set; }

        /// <summary>Great-circle distance in metres.</summary>
        public double GetDistanceTo(GeoCoordinate other)
        {
            double lat1 = Latitude * Math.PI / 180, lat2 = other.Latitude * Math.PI / 180;
            double dLat = lat2 - lat1, dLon = (other.Longitude - Longitude) * Math.PI / 180;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * EarthRadius * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        public bool Equals(GeoCoordinate other)
        {
            return !ReferenceEquals(other, null) && Latitude.Equals(other.Latitude) && Longitude.Equals(other.Longitude);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GeoCoordinate);
        }

        public override int GetHashCode()
        {
            return Latitude.GetHashCode() ^ Longitude.GetHashCode();
        }

        public static bool operator ==(GeoCoordinate left, GeoCoordinate right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(GeoCoordinate left, GeoCoordinate right)
        {
            return !(left == right);
        }

        public override string ToString()
        {
            return Latitude.ToString("G", CultureInfo.InvariantCulture) + ", " + Longitude.ToString("G", CultureInfo.InvariantCulture);
        }
    }

    public class GeoPosition<T>
    {
        public GeoPosition() { }

        public GeoPosition(DateTimeOffset timestamp, T position)
        {
            Timestamp = timestamp;
            Location = position;
        }

        public DateTimeOffset Timestamp { get; set; }

        public T Location { get; set; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position)
        {
            Position = position;
        }

        public GeoPosition<T> Position { get; }
    }

    /// <summary>
    /// On Start, reports each position of its accuracy in location.txt ("default|high latitude longitude"),
    /// one PositionChanged each, a tenth of a second apart, from a worker thread, until Stop.
    /// </summary>
    public class GeoCoordinateWatcher
    {
        readonly GeoPositionAccuracy accuracy;
        readonly object sync = new object();
        int run;
        bool started;

        public GeoCoordinateWatcher(GeoPositionAccuracy desiredAccuracy)
        {
            accuracy = desiredAccuracy;
        }

        /// <summary>
        /// Stored but never read: every position of the feed is reported however little it moved,
        /// unlike the phone's watcher, which raises PositionChanged only after a move larger than
        /// this threshold.
        /// </summary>
        public double MovementThreshold { get; set; }

        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;

        public void Start()
        {
            int thisRun;
            lock (sync)
            {
                if (started)
                {
                    return;
                }
                started = true;
                thisRun = ++run;
            }
            var positions = PhoneFolders.ReadFeed("location.txt")
                .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .Where(f => f.Length >= 3 && string.Equals(f[0], accuracy.ToString(), StringComparison.OrdinalIgnoreCase))
                .Select(f => new GeoCoordinate(double.Parse(f[1], CultureInfo.InvariantCulture), double.Parse(f[2], CultureInfo.InvariantCulture)))
                .ToList();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                for (int i = 0; i < positions.Count; i++)
                {
                    if (i > 0)
                    {
                        Thread.Sleep(100);
                    }
                    lock (sync)
                    {
                        if (!started || run != thisRun)
                        {
                            return;
                        }
                    }
                    PositionChanged?.Invoke(this, new GeoPositionChangedEventArgs<GeoCoordinate>(new GeoPosition<GeoCoordinate>(DateTimeOffset.Now, positions[i])));
                }
            });
        }

        public void Stop()
        {
            lock (sync)
            {
                started = false;
            }
        }
    }

    public class LocationRectangle
    {
        public double North { get; set; }
        public double South { get; set; }
        public double East { get; set; }
        public double West { get; set; }

        public static LocationRectangle CreateBoundingRectangle(IEnumerable<GeoCoordinate> locations)
        {
            return new LocationRectangle
            {
                North = locations.Max(l => l.Latitude),
                South = locations.Min(l => l.Latitude),
                East = locations.Max(l => l.Longitude),
                West = locations.Min(l => l.Longitude)
            };
        }
    }
}

namespace NativeLocationUIF
{
    public sealed class WifiAccessPoint
    {
        internal WifiAccessPoint(string bssid)
        {
            Bssid = bssid;
        }

        /// <summary>12 hex digits.</summary>
        public string Bssid { get; }
    }

    /// <summary>
    /// Scans the phone's Wi-Fi feed, wifi.txt: one BSSID a line, or "off" (the radio is off: initializing the
    /// scanner and the scan fail with HResult 0x8007139F), or "fail 0x........" (the scan fails with that
    /// HResult).
    /// </summary>
    public sealed class WifiScanner
    {
        const int WifiRadioOff = unchecked((int)0x8007139F);
        List<WifiAccessPoint> found;
        bool initialized;

        public void Initialize()
        {
            ThrowOnFailure(PhoneFolders.ReadFeed("wifi.txt"), "off");
            initialized = true;
        }

        public void BeginScan()
        {
            if (!initialized)
            {
                throw new InvalidOperationException("The scanner is not initialized.");
            }
            var lines = PhoneFolders.ReadFeed("wifi.txt");
            ThrowOnFailure(lines, "off", "fail");
            found = lines.Select(l => new WifiAccessPoint(l)).ToList();
        }

        static void ThrowOnFailure(IEnumerable<string> lines, params string[] kinds)
        {
            var failure = lines.Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).FirstOrDefault(f => kinds.Contains(f[0]));
            if (failure != null)
            {
                int hresult = failure[0] == "off" ? WifiRadioOff : unchecked((int)Convert.ToUInt32(failure[1], 16));
                throw new COMException("Wi-Fi scan failed.", hresult);
            }
        }

        public void WaitForScanComplete()
        {
            if (found == null)
            {
                throw new InvalidOperationException("No scan was begun.");
            }
        }

        public int GetAccessPointCount()
        {
            return found.Count;
        }

        public WifiAccessPoint GetAccessPoint(int index)
        {
            return found[index];
        }

        public void StopScan()
        {
            found = null;
        }
    }
}
