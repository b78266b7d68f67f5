/*
 * Carries the fixes that the ViewModel sends with MapSetView, as an ordered list of coordinates.
 */
using System;
using System.Collections.ObjectModel;
using System.Device.Location;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace LocationUIF.Utilities
{
    public class MapSetViewEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the framework fix, then the V21 fix, and the GPS fix after the last stage.
        /// </summary>
        public ObservableCollection<GeoCoordinate> locationFix;

        public MapSetViewEventArgs(ObservableCollection<GeoCoordinate> locationFix)
        {
            this.locationFix = locationFix;
        }
    }
}
