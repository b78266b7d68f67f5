/*
 * Holds one GeoCoordinate fix and raises a Location change notification through ViewModelBase only
 * when the assigned value compares unequal to the current one.
 */
using System.Device.Location;

namespace LocationUIF.Models
{
    public class LocationFixModel : ViewModels.ViewModelBase
    {
        GeoCoordinate location;
        
        public GeoCoordinate Location
        {
            get 
            { return location;
            }
            set
            {
                if (location != value)
                {
                    location = value;
                    RaisePropertyChanged("Location");
                }
            }
        }
    }
}
