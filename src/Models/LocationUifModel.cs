/*
 * Holds the fixes, offsets and identifiers the UI shows, and chooses which inference service
 * address to use. The chosen environment and any custom address are kept in isolated storage
 * application settings. Setting ServiceEnvironment or CustomUri writes them, and the constructor
 * reads them back through LoadConfiguration. Uri maps the current environment to its address.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using LocationUIF.ViewModels;

namespace LocationUIF.Models
{
    public class LocationUifModel : ViewModelBase
    {
        private string customUri;
        private ServiceEnvironment serviceEnvironment;

        public LocationFixModel OrionLocationFix { get; set; }
        public LocationFixModel OrionV21LocationFix { get; set; }
        public LocationFixModel GpsLocationFix { get; set; }
        public LocationFixModel UserLocationFix { get; set; }
        public double GpsOrionOffset { get; set; }
        public double GpsOrionV21Offset { get; set; }
        public double UserOrionOffset { get; set; }
        public double UserOrionV21Offset { get; set; }
        public double UserGpsOffset { get; set; }
        public DateTime UifTime { get; set; }
        public string DeviceId { get; set; }
        public string UserId { get; set; }
        public string ApplicationId { get; set; }
        public string DebugInfo { get; set; }
        public ServiceEnvironment ServiceEnvironment
        {
            get { return serviceEnvironment; }
            // Each assignment stores the enum name under "Environment" so LoadConfiguration can
            // parse it back; no change notification is raised.
            set
            {
                serviceEnvironment = value;
                var settings = IsolatedStorageSettings.ApplicationSettings;
                settings["Environment"] = value.ToString();
            }
        }

        /// <summary>
        /// Custom returns CustomUri, which is null if no custom address was set or loaded; any
        /// environment value not listed yields an empty string.
        /// </summary>
        public string Uri
        {
            get
            {
                var result = string.Empty;
                switch (serviceEnvironment)
                {
                    case ServiceEnvironment.Production:
                        result = "http://inference.location.example/inferenceservice/v21/soap";
                        break;
                    case ServiceEnvironment.Int:
                        result = "http://int-inference.location.example/inferenceservice/v21/soap";
                        break;
                    case ServiceEnvironment.Dogfood:
                        result = "http://dogfood-inference.location.example/inferenceservice/v21/soap";
                        break;
                    case ServiceEnvironment.Custom:
                        result = CustomUri;
                        break;
                }

                return result;
            }
        }

        public string CustomUri
        {
            get { return customUri; }
            // The address is stored before switching to Custom, so both settings keys exist once
            // the environment is saved as Custom.
            set { 
                var settings = IsolatedStorageSettings.ApplicationSettings;
                settings["CustomUri"] = value;
                customUri = value;
                ServiceEnvironment = ServiceEnvironment.Custom;
            }
        }

        /// <summary>
        /// Dogfood is set first as the fallback that LoadConfiguration keeps when nothing usable is
        /// stored.
        /// </summary>
        public LocationUifModel()
        {
            OrionLocationFix = new LocationFixModel();
            OrionV21LocationFix = new LocationFixModel();
            GpsLocationFix = new LocationFixModel();
            UserLocationFix = new LocationFixModel();
            serviceEnvironment = ServiceEnvironment.Dogfood;
            LoadConfiguration();
        }

        /// <summary>
        /// Initialize configuration targets from the isolated storage settings
        /// </summary>
        public void LoadConfiguration()
        {
            var settings = IsolatedStorageSettings.ApplicationSettings;
            try
            {
                // A stored "Custom", for example, parses to ServiceEnvironment.Custom and then
                // also needs a stored "CustomUri". If that key is missing, the
                // KeyNotFoundException below resets the environment to Dogfood.
                var serviceEnvironmentString = settings["Environment"].ToString();
                serviceEnvironment = (ServiceEnvironment) Enum.Parse(typeof (ServiceEnvironment), serviceEnvironmentString);

                if (serviceEnvironment == ServiceEnvironment.Custom)
                    customUri = settings["CustomUri"].ToString();
            }
            catch (KeyNotFoundException)
            { // No stored setting yet - use the default environment.
                // Assigns the field, not the property, so nothing is written to storage.
                serviceEnvironment = ServiceEnvironment.Dogfood;
            }
            catch (ArgumentException)
            { // Don't care - reset the environment to default
                // Uses the property so the unparseable stored name is overwritten with Dogfood.
                ServiceEnvironment = ServiceEnvironment.Dogfood;
            }
        }
    }
}
