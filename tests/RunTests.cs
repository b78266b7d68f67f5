/*
 * Run the app end to end against a local inference server, which knows four access points and
 * their positions. Each run waits for the final offset text, then reads the fixes back from the
 * map, where red is the V21 fix, black the Location Framework fix, blue GPS and yellow the user's
 * mark. The remaining cases check the user's hold, a second run, wifi being off, and each
 * failure's progress text. Stop disposes the server before the base class deletes the feed folder.
 */
using System;
using System.Device.Location;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using InferenceService;
using Microsoft.Phone.Maps.Controls;
using Xunit;

namespace LocationUIF.Tests
{
    public class RunTests : PhoneTest
    {
        readonly InferenceServer server;

        public RunTests()
        {
            string accessPoints = Path.Combine(Feeds, "known.txt");
            // Access points 03 and 04 sit at the same place, so a scan of just those two resolves
            // to 47.65, -122.15.
            File.WriteAllLines(accessPoints, new[] { "00:11:22:33:44:01,47.642,-122.141", "00:11:22:33:44:02,47.6424,-122.1402", "00:11:22:33:44:03,47.65,-122.15", "00:11:22:33:44:04,47.65,-122.15" });
            server = new InferenceServer(FreePort(), accessPoints);
            Feed("location.txt", "default 47.6415 -122.1409", "default 47.6419 -122.1407", "high 47.64215 -122.14045", "high 47.6422 -122.1404");
        }

        void StartWithUri(string uri, params string[] wifi)
        {
            Feed("wifi.txt", wifi);
            Start();
            Do("tap Custom environment", "type inferenceUri " + uri, "tap ok");
        }

        void Run()
        {
            Do("tap start");
            WaitFor(() => Vm.ProgressText.StartsWith("GPS/OrionV21 offset"));
            // A short extra pump lets the drawing work queued after the final progress text run.
            Phone.Pump(TimeSpan.FromMilliseconds(50));
        }

        Map Map => (Map)Phone.Page.FindName("map");

        GeoCoordinate Dot(Color color)
        {
            // Single fails the test when no item, or more than one, has a dot of this colour.
            return Map.Layers.SelectMany(l => l).Single(o => ((SolidColorBrush)((Ellipse)o.Content).Fill).Color.Equals(color)).GeoCoordinate;
        }

        [Fact]
        public void RunDrawsTheThreeFixesAndReportsTheirOffsets()
        {
            StartWithUri(server.Uri, "001122334401", "001122334402", "00aabbccddee");
            Vm.OrionFixStartUpCount = 2;
            Vm.GpsFixStartUpCount = 2;
            Run();
            GeoCoordinate v21 = Dot(Colors.Red), framework = Dot(Colors.Black), gps = Dot(Colors.Blue);
            // This is the mean of the two known access points seen: (47.642 + 47.6424) / 2 =
            // 47.6422 and (-122.141 + -122.1402) / 2 = -122.1406. The unknown 00aabbccddee adds
            // nothing.
            Assert.Equal(47.6422, v21.Latitude, 9);
            Assert.Equal(-122.1406, v21.Longitude, 9);
            // With both start-up counts at 2, the expected fixes are the second default line and
            // the second high line of the location feed.
            Assert.Equal(new GeoCoordinate(47.6419, -122.1407), framework);
            Assert.Equal(new GeoCoordinate(47.6422, -122.1404), gps);
            // Both offsets are written with two decimals.
            Assert.Equal(string.Format("GPS/OrionV21 offset: {0:F2} meters; GPS/LocationFramework offset: {1:F2} meters", gps.GetDistanceTo(v21), gps.GetDistanceTo(framework)), Vm.ProgressText);
            GeoCoordinate northWest = Map.ConvertViewportPointToGeoCoordinate(new Point(0, 0));
            GeoCoordinate southEast = Map.ConvertViewportPointToGeoCoordinate(new Point(Map.Width, Map.Height));
            foreach (var fix in new[] { v21, framework, gps })
            {
                // Both viewport corners are converted, and every fix must lie between them, so the
                // map is framed to show all three dots.
                Assert.InRange(fix.Latitude, southEast.Latitude, northWest.Latitude);
                Assert.InRange(fix.Longitude, northWest.Longitude, southEast.Longitude);
            }
        }

        [Fact]
        public void HoldMarksTheUserOnlyAfterARun()
        {
            StartWithUri(server.Uri, "001122334401", "001122334402");
            Do("hold 240 348");
            // A hold before any run is refused with this text, and no yellow dot is drawn.
            Assert.Equal("Don't accept user input without location fix", Vm.ProgressText);
            Run();
            Do("hold 240 348");
            GeoCoordinate user = Dot(Colors.Yellow);
            // The held point is expected to give the map's center.
            Assert.Equal(Map.Center.Latitude, user.Latitude, 9);
            Assert.Equal(Map.Center.Longitude, user.Longitude, 9);
            Assert.Equal(string.Format("User/(OrionV21, LocationFramework, GPS) offset: ({0:F2},{1:F2},{2:F2}) meters",
                user.GetDistanceTo(Dot(Colors.Red)), user.GetDistanceTo(Dot(Colors.Black)), user.GetDistanceTo(Dot(Colors.Blue))), Vm.ProgressText);
            Do("tap send", "tap submit");
            // The report writes this offset as the full double text, not rounded to two decimals.
            Assert.Contains("User/GPS offset: " + user.GetDistanceTo(Dot(Colors.Blue)) + " meters", Output);
        }

        [Fact]
        public void ASecondRunSendsOnlyItsOwnScanAndReportsItsOffsetsOnce()
        {
            StartWithUri(server.Uri, "001122334401", "001122334402");
            Run();
            Feed("wifi.txt", "001122334403", "001122334404");
            Run();
            // The red dot shows only the second scan (03 and 04), not a mix of both scans.
            Assert.Equal(new GeoCoordinate(47.65, -122.15), Dot(Colors.Red));
            Do("tap send", "tap submit");
            // The report carries one offset line, so the earlier run's offsets were not kept.
            Assert.Single(Regex.Matches(Output, "GPS/OrionV21 offset: "));
        }

        [Fact]
        public void WifiOffIsReportedAndTheNextStartScansAgain()
        {
            // The feed line "off" stands for wifi being turned off.
            StartWithUri(server.Uri, "off");
            Do("tap start");
            WaitFor(() => Vm.ProgressText == "Wifi is not turned on.");
            Feed("wifi.txt", "001122334401", "001122334402");
            Run();
            Assert.Equal(47.6422, Dot(Colors.Red).Latitude, 9);
        }

        [Theory]
        [InlineData("fail 0x80004005", "service", "Wifi scan failed. HResult=0x80004005")]
        [InlineData("001122334401", "service", "Less than 2 visible access points.")]
        [InlineData("aaaaaaaaaaaa,bbbbbbbbbbbb", "service", "Orion V21 inference service returns no result.")]
        [InlineData("001122334401,001122334402", "closed", "Orion V21 server communication error.")]
        [InlineData("001122334401,001122334402", "ftp://127.0.0.1/inferenceservice/v21/soap", "Orion V21 inference request failed.")]
        public void EachFailureStopsTheRunWithItsOwnText(string wifi, string uri, string progress)
        {
            // "service" becomes the live server; "closed" becomes a port freed just now, where
            // nothing listens, so the connection fails.
            uri = uri == "service" ? server.Uri : uri == "closed" ? "http://127.0.0.1:" + FreePort() + InferenceServer.Path : uri;
            StartWithUri(uri, wifi.Split(','));
            Do("tap start");
            WaitFor(() => Vm.ProgressText == progress);
            // Pumping a while longer shows that no later step overwrites the failure text.
            Phone.Pump(TimeSpan.FromMilliseconds(300));
            Assert.Equal(progress, Vm.ProgressText);
            Assert.Null(Vm.OrionV21LocationFix);
        }

        /// <summary>
        /// Dispose calls this before deleting the folder, so the server is closed before its access
        /// point file is removed.
        /// </summary>
        protected override void Stop()
        {
            server.Dispose();
        }
    }
}
