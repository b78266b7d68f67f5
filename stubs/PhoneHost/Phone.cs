// The phone host: does the phone OS's part. It starts the app as the phone does (new App(), then the
// frame navigates to the manifest's NavigationPage), delivers the user's input on the UI thread and
// prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using LocationUIF;
using LocationUIF.ViewModels;
using Microsoft.Phone;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Maps.Controls;
using Microsoft.Phone.Shell;

namespace PhoneHost
{
    public sealed class Phone
    {
        readonly System.Windows.Threading.Dispatcher dispatcher;

        /// <summary>Starts the app on the calling thread, which becomes the UI thread.</summary>
        public Phone(string feeds, string storage)
        {
            PhoneFolders.Feeds = feeds;
            PhoneFolders.Storage = storage;
            App = new App();
            dispatcher = Deployment.Current.Dispatcher;
            PhoneApplicationService.Current?.OnLaunching();
            var manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "WMAppManifest.xml"));
            string page = manifest.Descendants("DefaultTask").First().Attribute("NavigationPage").Value;
            App.RootFrame.Navigate(new Uri("/" + page, UriKind.Relative));
            Console.WriteLine("Started app " + ViewModel.GetApplicationId() + " for user " + (ViewModel.GetUserId() ?? "(none)"));
            Pump(TimeSpan.Zero);
        }

        public App App { get; }

        public MainPage Page
        {
            get { return (MainPage)App.RootFrame.Content; }
        }

        public bool Closed { get; private set; }

        /// <summary>Runs the UI thread's queue until it stays empty for the given time.</summary>
        public void Pump(TimeSpan idle)
        {
            // A phone's UI thread runs its queue all the time, but this dispatcher runs queued
            // work only while Pump or PumpUntil is called. Actions the app posts from other
            // threads, such as service replies, wait until the host pumps.
            while (dispatcher.RunNext(idle)) { }
        }

        /// <summary>Runs the UI thread's queue until the condition holds; false when timeout passes first.</summary>
        public bool PumpUntil(Func<bool> condition, TimeSpan timeout)
        {
            var deadline = DateTime.UtcNow + timeout;
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                {
                    return false;
                }
                dispatcher.RunNext(TimeSpan.FromMilliseconds(20));
            }
            return true;
        }

        /// <summary>Delivers one typed command as the user's input; it must run on the UI thread.</summary>
        public void Execute(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string argument = words.Length > 1 ? words[1] : string.Empty;
            switch (words.Length > 0 ? words[0] : string.Empty)
            {
                case "tap":
                    Tap(argument);
                    break;
                case "type":
                    string[] target = argument.Split(new[] { ' ' }, 2);
                    var textBox = Page.FindName(target[0]) as TextBox;
                    if (textBox == null || !Elements(Page).Contains(textBox))
                    {
                        Console.WriteLine("No visible text box named " + target[0]);
                        break;
                    }
                    textBox.Focus();
                    textBox.Text = target.Length > 1 ? target[1] : string.Empty;
                    break;
                case "hold":
                    string[] point = argument.Split(' ');
                    // The hold always goes to the first visible map at the given point, not to the
                    // element under the touch as on a phone.
                    Elements(Page).OfType<Map>().First().OnHold(new Point(double.Parse(point[0], CultureInfo.InvariantCulture), double.Parse(point[1], CultureInfo.InvariantCulture)));
                    break;
                case "back":
                    if (App.RootFrame.PressBack())
                    {
                        Close();
                    }
                    break;
                case "show":
                    Console.Write(Screen());
                    break;
                case "exit":
                    Close();
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("Commands: tap <name|text>, type <name> <text>, hold <x> <y>, back, wait <ms>, show, exit");
                    break;
            }
        }

        void Close()
        {
            PhoneApplicationService.Current?.OnClosing();
            Closed = true;
            Console.WriteLine("The app closed.");
        }

        /// <summary>Taps a visible button or an app bar item, found by x:Name or by the text it shows (or begins with).</summary>
        void Tap(string nameOrText)
        {
            // A phone taps whatever lies under the finger. This host picks the control by x:Name
            // first, then by the start of a button's text, then by the start of an app bar item's
            // text. Only visible buttons and app bar items can be tapped.
            var items = Page.ApplicationBar.Buttons.Cast<ApplicationBarMenuItem>().Concat(Page.ApplicationBar.MenuItems.Cast<ApplicationBarMenuItem>());
            var buttons = Elements(Page).OfType<Button>().ToList();
            object named = Page.FindName(nameOrText);
            object control = (named is ApplicationBarMenuItem || buttons.Contains(named) ? named : null)
                ?? buttons.FirstOrDefault(b => (b.Content as string ?? string.Empty).StartsWith(nameOrText, StringComparison.OrdinalIgnoreCase))
                ?? (object)items.FirstOrDefault(i => i.Text.StartsWith(nameOrText, StringComparison.OrdinalIgnoreCase));
            if (control is Button button)
            {
                button.PerformClick();
            }
            else if (control is ApplicationBarMenuItem item)
            {
                item.PerformClick();
            }
            else
            {
                Console.WriteLine("Nothing to tap: " + nameOrText);
            }
        }

        /// <summary>The visible elements of the tree, depth first.</summary>
        static IEnumerable<FrameworkElement> Elements(FrameworkElement root)
        {
            if (root.Visibility != Visibility.Visible)
            {
                yield break;
            }
            yield return root;
            foreach (var child in root.LogicalChildren)
            {
                foreach (var element in Elements(child))
                {
                    yield return element;
                }
            }
        }

        /// <summary>What the screen shows: visible texts and progress, the map, the app bar.</summary>
        public string Screen()
        {
            var screen = new StringBuilder("--- screen ---" + Environment.NewLine);
            foreach (var element in Elements(Page))
            {
                if (element is TextBlock block)
                {
                    screen.AppendLine("text: " + block.Text);
                }
                else if (element is TextBox box)
                {
                    screen.AppendLine("text box " + box.Name + ": " + box.Text);
                }
                else if (element is Button button)
                {
                    screen.AppendLine("button: " + button.Content);
                }
                else if (element is ProgressBar bar)
                {
                    screen.AppendLine("progress: " + (bar.IsIndeterminate ? "working" : bar.Value.ToString("P0", CultureInfo.InvariantCulture)));
                }
                else if (element is Map map)
                {
                    screen.AppendLine("map: centre " + map.Center + ", zoom " + map.ZoomLevel);
                    foreach (var overlay in map.Layers.SelectMany(l => l))
                    {
                        var dot = (Ellipse)overlay.Content;
                        screen.AppendLine("  dot " + ((SolidColorBrush)dot.Fill).Color + " at " + overlay.GeoCoordinate);
                    }
                }
            }
            var appBar = Page.ApplicationBar;
            screen.AppendLine("app bar: " + string.Join(" | ", appBar.Buttons.Cast<ApplicationBarMenuItem>().Select(b => b.Text)));
            foreach (ApplicationBarMenuItem item in appBar.MenuItems)
            {
                screen.AppendLine("  menu: " + item.Text);
            }
            return screen.ToString();
        }
    }
}
