// Stand-in for the phone's services that the app calls: EmailComposeTask (the compose screen, shown on the
// host's console), DeviceExtendedProperties and UserExtendedProperties (the phone's settings, read from
// device.txt and user.txt in the feed folder), TitleContainer (the app's install folder) and
// IsolatedStorageSettings (kept in settings.txt of the app's storage folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Phone
{
    /// <summary>The folders that the phone host hands to the stand-ins.</summary>
    public static class PhoneFolders
    {
        /// <summary>The phone's feeds: wifi.txt, location.txt, user.txt, device.txt.</summary>
        public static string Feeds { get; set; } = Path.Combine(AppContext.BaseDirectory, "feeds");

        /// <summary>The app's isolated storage.</summary>
        public static string Storage { get; set; } = Path.Combine(AppContext.BaseDirectory, "IsolatedStore");

        /// <summary>The feed's lines, less blank ones and # comments; none when the file is missing.</summary>
        internal static string[] ReadFeed(string name)
        {
            string path = Path.Combine(Feeds, name);
            if (!File.Exists(path))
            {
                return new string[0];
            }
            return File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
        }

        internal static Dictionary<string, object> ReadValues(IEnumerable<string> lines)
        {
            var values = new Dictionary<string, object>();
            foreach (var line in lines)
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    values[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }
            return values;
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        public string To { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public void Show()
        {
            Console.WriteLine("[Email] To: " + To);
            Console.WriteLine("[Email] Subject: " + Subject);
            Console.WriteLine(Body);
            Console.WriteLine("[Email] end");
        }
    }
}

namespace Microsoft.Phone.Info
{
    public static class DeviceExtendedProperties
    {
        public static bool TryGetValue(string propertyName, out object propertyValue)
        {
            return PhoneFolders.ReadValues(PhoneFolders.ReadFeed("device.txt")).TryGetValue(propertyName, out propertyValue);
        }
    }

    public static class UserExtendedProperties
    {
        public static bool TryGetValue(string propertyName, out object propertyValue)
        {
            return PhoneFolders.ReadValues(PhoneFolders.ReadFeed("user.txt")).TryGetValue(propertyName, out propertyValue);
        }
    }
}

namespace Microsoft.Xna.Framework
{
    public static class TitleContainer
    {
        /// <summary>A file of the app's install folder.</summary>
        public static Stream OpenStream(string name)
        {
            return File.OpenRead(Path.Combine(AppContext.BaseDirectory, name));
        }
    }
}

namespace System.IO.IsolatedStorage
{
    /// <summary>The app's settings; each change is written at once, so the next start reads it.</summary>
    public sealed class IsolatedStorageSettings
    {
        readonly string path;
        readonly Dictionary<string, object> values;

        IsolatedStorageSettings(string path)
        {
            this.path = path;
            values = Microsoft.Phone.PhoneFolders.ReadValues(File.Exists(path) ? File.ReadAllLines(path) : new string[0]);
        }

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return new IsolatedStorageSettings(Path.Combine(Microsoft.Phone.PhoneFolders.Storage, "settings.txt")); }
        }

        public object this[string key]
        {
            get
            {
                object value;
                if (!values.TryGetValue(key, out value))
                {
                    throw new KeyNotFoundException("The given key was not present in the settings: " + key);
                }
                return value;
            }
            set
            {
                values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
            }
        }
    }
}
