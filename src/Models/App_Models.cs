namespace LocationUIF.Models
{
    using System;
    using System.ComponentModel;
    using System.Device.Location;
    using System.Xml.Serialization;
    using Microsoft.Phone.Controls;

    #region Exceptions
    /// <summary>
    /// Defines the exception thrown when there are not enough wifi access points for using inference API.
    /// </summary>
    public class WifiNotEnoughAccessPointsException : Exception
    {
        public WifiNotEnoughAccessPointsException() { }
    }

    /// <summary>
    /// Defines the exception thrown when there are errors with the backend inference services
    /// </summary>
    public class InferenceRequestException : Exception
    {
        public InferenceRequestException(string message, Exception ex) : base(message, ex) { }
    }

    /// <summary>
    /// Defines the exception thrown when there are no results with the back end services
    /// </summary>
    public class InferenceRequestNoResultException : Exception
    {
        public InferenceRequestNoResultException(string message) : base(message) { }
    }
    #endregion

    #region EventArgs
    /// <summary>
    /// Class that wraps position result and associates error information with an AsyncCompletedEventHandler. 
    ///     Used when this client is performing an Async Location Request.
    /// </summary>
    public class GeoCoordinateWatcherEventArgs<T> : AsyncCompletedEventArgs
    {
        GeoPosition<T> positionResult = null;
        string glufResult;

        public GeoCoordinateWatcherEventArgs(Exception error,
            GeoPosition<T> position,
            string gluf)
            : base(error, false, null)
        {
            this.positionResult = position;
            this.glufResult = gluf;
        }
        public GeoPosition<T> Position
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return positionResult;
            }
        }
        public string Gluf
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return this.glufResult;
            }
        }
    }
    #endregion
}
