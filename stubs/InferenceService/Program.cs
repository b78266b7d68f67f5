// Starts the V21 inference service stand-in: InferenceService <port> [access points file].
using System;
using System.IO;
using System.Threading;

namespace InferenceService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string accessPoints = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "access-points.txt");
            using (var server = new InferenceServer(port, accessPoints))
            {
                Console.WriteLine("Serving " + server.Uri + " with the access points of " + accessPoints);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
