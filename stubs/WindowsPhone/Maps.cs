// Stand-in for the Windows Phone 8 map control (Microsoft.Phone.Maps.Controls): a Web Mercator view with a
// centre and zoom level, layers of overlays, the Hold gesture and viewport-to-coordinate conversion.
using System;
using System.Collections.ObjectModel;
using System.Device.Location;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Microsoft.Phone.Maps.Controls
{
    public enum MapAnimationKind { None, Linear, Parabolic }

    public class MapOverlay
    {
        public GeoCoordinate GeoCoordinate { get; set; }

        public object Content { get; set; }

        public Point PositionOrigin { get; set; }
    }

    public class MapLayer : ObservableCollection<MapOverlay> { }

    public class Map : Control
    {
        const double TileSize = 256, MinZoom = 1, MaxZoom = 20;

        public GeoCoordinate Center { get; set; } = new GeoCoordinate(0, 0);

        public double ZoomLevel { get; set; } = MinZoom;

        public Collection<MapLayer> Layers { get; } = new Collection<MapLayer>();

        public event EventHandler<GestureEventArgs> Hold;

        internal void OnHold(Point viewportPoint)
        {
            Hold?.Invoke(this, new GestureEventArgs(viewportPoint));
        }

        /// <summary>
        /// animationKind is ignored and the view changes at once, unlike the phone's Map, which
        /// animates the move to the new centre and zoom.
        /// </summary>
        public void SetView(GeoCoordinate center, double zoomLevel, MapAnimationKind animationKind)
        {
            Center = center;
            ZoomLevel = Math.Max(MinZoom, Math.Min(MaxZoom, zoomLevel));
        }

        /// <summary>Centres the rectangle and takes the largest zoom at which it fits the viewport.</summary>
        public void SetView(LocationRectangle boundingRectangle, MapAnimationKind animationKind)
        {
            Point northWest = ToWorld(boundingRectangle.North, boundingRectangle.West, 0);
            Point southEast = ToWorld(boundingRectangle.South, boundingRectangle.East, 0);
            double zoom = new[]
            {
                Math.Log(Width / Math.Max(southEast.X - northWest.X, 1e-12), 2),
                Math.Log(Height / Math.Max(southEast.Y - northWest.Y, 1e-12), 2)
            }.Min();
            Point centre = new Point((northWest.X + southEast.X) / 2, (northWest.Y + southEast.Y) / 2);
            SetView(FromWorld(centre, 0), Math.Floor(zoom), animationKind);
        }

        public GeoCoordinate ConvertViewportPointToGeoCoordinate(Point viewportPoint)
        {
            Point centre = ToWorld(Center.Latitude, Center.Longitude, ZoomLevel);
            return FromWorld(new Point(centre.X + viewportPoint.X - Width / 2, centre.Y + viewportPoint.Y - Height / 2), ZoomLevel);
        }

        static Point ToWorld(double latitude, double longitude, double zoom)
        {
            double size = TileSize * Math.Pow(2, zoom);
            double sin = Math.Sin(latitude * Math.PI / 180);
            return new Point((longitude + 180) / 360 * size, (0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * size);
        }

        static GeoCoordinate FromWorld(Point world, double zoom)
        {
            double size = TileSize * Math.Pow(2, zoom);
            double longitude = world.X / size * 360 - 180;
            double latitude = 90 - 360 * Math.Atan(Math.Exp((world.Y / size - 0.5) * 2 * Math.PI)) / Math.PI;
            return new GeoCoordinate(latitude, longitude);
        }
    }
}
