// Stand-in for the V21 inference service: serves GetLocationUsingFingerprint over SOAP 1.1 on 127.0.0.1 at
// /inferenceservice/v21/soap. It finds the request's Wi-Fi BSSIDs in a file of known access points
// ("bssid,latitude,longitude" a line) and answers Ok with their mean position, an uncertainty from their
// spread (root mean square distance to the mean, in metres) and a new tracking id; when it knows none of
// them, Ok with no position.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace InferenceService
{
    public sealed class InferenceServer : IDisposable
    {
        public const string Path = "/inferenceservice/v21/soap";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace V21 = "http://inference.location.live.com";
        readonly Dictionary<string, double[]> known = new Dictionary<string, double[]>();
        readonly HttpListener listener = new HttpListener();

        public InferenceServer(int port, string accessPointsFile)
        {
            foreach (var line in File.ReadAllLines(accessPointsFile).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
            {
                string[] fields = line.Split(',');
                known[Normalize(fields[0])] = new[] { double.Parse(fields[1], CultureInfo.InvariantCulture), double.Parse(fields[2], CultureInfo.InvariantCulture) };
            }
            Uri = "http://127.0.0.1:" + port + Path;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public string Uri { get; }

        static string Normalize(string bssid)
        {
            return bssid.Trim().Replace(":", "").Replace("-", "").ToLowerInvariant();
        }

        void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            using (context.Response)
            {
                if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != Path)
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                string request = new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes(Answer(request));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
            }
        }

        /// <summary>The SOAP response to a GetLocationUsingFingerprint request.</summary>
        public string Answer(string request)
        {
            var positions = XDocument.Parse(request).Descendants(V21 + "Wifi7")
                .Select(w => Normalize((string)w.Attribute("BssId")))
                .Where(known.ContainsKey).Select(b => known[b]).ToList();
            var locationResult = new XElement(V21 + "LocationResult");
            if (positions.Count > 0)
            {
                double latitude = positions.Average(p => p[0]), longitude = positions.Average(p => p[1]);
                double uncertainty = Math.Sqrt(positions.Average(p => Math.Pow(Distance(latitude, longitude, p[0], p[1]), 2)));
                locationResult.Add(
                    new XElement(V21 + "ResolvedPosition", new XAttribute("Latitude", latitude), new XAttribute("Longitude", longitude)),
                    new XElement(V21 + "RadialUncertainty", uncertainty));
            }
            locationResult.Add(
                new XElement(V21 + "TrackingId", Guid.NewGuid()),
                new XElement(V21 + "ResolverStatus", new XAttribute("Source", "Wifi"), new XAttribute("Status", positions.Count > 0 ? "Success" : "CouldNotDetermineLocation")));
            // The ResponseStatus is Ok for every request here, whatever the request header holds;
            // the client's ResponseStatus enum also has UnAuthorized and Error, which this stub
            // never sends.
            var response = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body",
                    new XElement(V21 + "GetLocationUsingFingerprintResponse", new XAttribute("xmlns", V21),
                        new XElement(V21 + "GetLocationUsingFingerprintResult",
                            new XElement(V21 + "ResponseStatus", "Ok"),
                            locationResult))));
            return response.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Great-circle distance in metres.</summary>
        static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            double toRadians = Math.PI / 180;
            double a = Math.Pow(Math.Sin((lat2 - lat1) * toRadians / 2), 2)
                + Math.Cos(lat1 * toRadians) * Math.Cos(lat2 * toRadians) * Math.Pow(Math.Sin((lon2 - lon1) * toRadians / 2), 2);
            return 2 * 6371000 * Math.Asin(Math.Sqrt(a));
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
