// The phone host's entry: starts the app, then reads commands, one a line, and delivers each on the UI
// thread, which keeps pumping the app's queue between them.
using System;
using System.IO;
using System.Threading;
using System.Windows;

namespace PhoneHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string feeds = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "feeds");
            string storage = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "IsolatedStore");
            var phone = new Phone(feeds, storage);
            var dispatcher = Deployment.Current.Dispatcher;
            bool inputEnded = false;
            var input = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string command = line;
                    if (command.StartsWith("wait "))
                    {
                        Thread.Sleep(int.Parse(command.Substring(5)));
                        continue;
                    }
                    dispatcher.BeginInvoke(() =>
                    {
                        Console.WriteLine("> " + command);
                        phone.Execute(command);
                    });
                }
                dispatcher.BeginInvoke(() => inputEnded = true);
            }) { IsBackground = true };
            input.Start();
            while (!phone.Closed && !inputEnded)
            {
                dispatcher.RunNext(Timeout.InfiniteTimeSpan);
            }
        }
    }
}
