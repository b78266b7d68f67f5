/*
 * Exercise the settings model, the mailed report and the V21 watcher's wifi fingerprint directly,
 * without the page. Settings go through the stored settings file, so a fresh model reads what an
 * earlier one wrote. The report is checked in the captured console output, line by line, with
 * Environment.NewLine between the lines.
 */
using System;
using System.Device.Location;
using System.IO;
using System.Linq;
using System.Threading;
using LocationUIF.InferenceServiceV21;
using LocationUIF.Models;
using LocationUIF.Utilities;
using Xunit;

namespace LocationUIF.Tests
{
    public class ModelTests : PhoneTest
    {
        static readonly string NL = Environment.NewLine;

        [Fact]
        public void SettingsDefaultToDogfoodAndReadBackTheStoredChoice()
        {
            // With no settings file yet, the model defaults to Dogfood.
            Assert.Equal(ServiceEnvironment.Dogfood, new LocationUifModel().ServiceEnvironment);
            // Every settings change is written to the file at once, so the next model finds Custom
            // and this address.
            new LocationUifModel().CustomUri = "http://127.0.0.1:9/soap";
            var model = new LocationUifModel();
            Assert.Equal(ServiceEnvironment.Custom, model.ServiceEnvironment);
            Assert.Equal("http://127.0.0.1:9/soap", model.Uri);
        }

        [Fact]
        public void UnparsableStoredEnvironmentResetsToDogfood()
        {
            Directory.CreateDirectory(Storage);
            // "Staging" is not a ServiceEnvironment name, so the model falls back to Dogfood and
            // writes that choice back to the file.
            File.WriteAllText(Path.Combine(Storage, "settings.txt"), "Environment=Staging");
            var model = new LocationUifModel();
            Assert.Equal(ServiceEnvironment.Dogfood, model.ServiceEnvironment);
            Assert.Contains("dogfood", model.Uri);
            Assert.Contains("Environment=Dogfood", File.ReadAllText(Path.Combine(Storage, "settings.txt")));
        }

        [Fact]
        public void ReportWritesMissingFixesAndFeedbackAsEmptyOrZero()
        {
            var model = new LocationUifModel { OrionLocationFix = null };
            // Building the task shows the mail at once; no separate call is needed before Output
            // is read.
            new EmailTask(model, null);
            Assert.Contains("<OrionLocation></OrionLocation>", Output);
            // A missing GPS fix still writes all five fields, each as 0.
            Assert.Contains("<GpsLocation>" + NL + "<Lat>0</Lat>" + NL + "<Long>0</Long>" + NL + "<Alt>0</Alt>" + NL + "<HA>0</HA>" + NL + "<VA>0</VA>" + NL + "</GpsLocation>", Output);
            Assert.Contains("<Debug>" + NL + "</Debug>", Output);
            Assert.Contains("<UserFeedback></UserFeedback>", Output);
        }

        [Fact]
        public void ReportHoldsTheFixesDebugTextAndFeedback()
        {
            var model = new LocationUifModel { ApplicationId = "app", DebugInfo = "GPS/OrionV21 offset: 3 meters" };
            model.UserLocationFix.Location = new GeoCoordinate(47.5, -122.25);
            new EmailTask(model, "fine here");
            Assert.Contains("[Email] To: feedback@locuif.example" + NL + "[Email] Subject: Managed Location UIF", Output);
            Assert.Contains("<ApplicationId>app</ApplicationId>", Output);
            Assert.Contains("<UserLocation>" + NL + "<Lat>47.5</Lat>" + NL + "<Long>-122.25</Long>", Output);
            // The debug text follows a line break inside the element, with no break before the
            // closing tag.
            Assert.Contains("<Debug>" + NL + "GPS/OrionV21 offset: 3 meters</Debug>", Output);
            Assert.Contains("<UserFeedback>fine here</UserFeedback>", Output);
        }

        [Fact]
        public void FingerprintWritesTheScannedBssidsWithColons()
        {
            Feed("wifi.txt", "001122334455", "A0B1C2D3E4F5");
            var watcher = new GeoCoordinateWatcherV21(Guid.NewGuid(), Guid.NewGuid());
            var answered = new ManualResetEventSlim();
            watcher.PositionChanged += (sender, e) => answered.Set();
            // Nothing can answer an inference request at this ftp address, yet PositionChanged is
            // still expected, so the attempt ends with the event and the scanned fingerprint is
            // kept.
            watcher.Start("ftp://127.0.0.1/inferenceservice/v21/soap");
            Assert.True(answered.Wait(TimeSpan.FromSeconds(20)));
            var bssids = watcher.GetV21BeaconFingerprint().Detections.Cast<Wifi7>().Select(d => d.BssId);
            // The 12-digit BSSIDs in the feed come back split into colon-separated pairs, in feed
            // order.
            Assert.Equal(new[] { "00:11:22:33:44:55", "A0:B1:C2:D3:E4:F5" }, bssids);
        }
    }
}
