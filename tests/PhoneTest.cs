/*
 * Give each test a phone with its own temporary feed and storage folders, and capture the console,
 * where message boxes and mails are written. Tests run one at a time because PhoneFolders and
 * Console.Out are process-wide. Start builds a phone on those folders. Do runs host commands and
 * pumps the UI queue after each one. Dispose calls Stop, restores the console and deletes the
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using LocationUIF.ViewModels;
using PhoneHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LocationUIF.Tests
{
    /// <summary>A phone with its own feed and storage folders; the console (message boxes, mail) is captured.</summary>
    public abstract class PhoneTest : IDisposable
    {
        /// <summary>
        /// The folder has a new GUID name, so no test sees another test's feeds or settings.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "locationuif-" + Guid.NewGuid().ToString("N"));
        readonly StringWriter console = new StringWriter();
        /// <summary>
        /// The console writer is saved before the constructor replaces it, so Dispose can put it
        /// back.
        /// </summary>
        readonly TextWriter oldConsole = Console.Out;

        protected PhoneTest()
        {
            // Only the feed folder is made here; the storage folder is created by the first
            // settings write.
            Directory.CreateDirectory(Feeds);
            Microsoft.Phone.PhoneFolders.Feeds = Feeds;
            Microsoft.Phone.PhoneFolders.Storage = Storage;
            Console.SetOut(console);
        }

        protected string Feeds => Path.Combine(folder, "feeds");

        protected string Storage => Path.Combine(folder, "store");

        protected string Output => console.ToString();

        protected Phone Phone { get; private set; }

        protected ViewModel Vm => (ViewModel)Phone.Page.DataContext;

        protected Phone Start()
        {
            Phone = new Phone(Feeds, Storage);
            return Phone;
        }

        protected void Feed(string name, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Feeds, name), lines);
        }

        protected void Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                Phone.Execute(command);
                // A zero timeout runs only the work already queued and does not wait for more.
                Phone.Pump(TimeSpan.Zero);
            }
        }

        protected void WaitFor(Func<bool> condition)
        {
            Assert.True(Phone.PumpUntil(condition, TimeSpan.FromSeconds(20)), "Timed out; progress: " + Vm.ProgressText);
        }

        protected string Screen => Phone.Screen();

        protected static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, which is then released for a
            // server to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        protected virtual void Stop() { }

        public void Dispose()
        {
            Stop();
            Console.SetOut(oldConsole);
            // A folder still held open is left behind rather than failing the test.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }
}
