/*
 * Builds a feedback report from the shared LocationUifModel and hands it to the phone's mail
 * composer. The constructor does all the work. It formats the body through UifMessage, which wraps
 * each fix in an XML element filled by LocationDetails and appends the debug text from
 * LocationDebug. It then shows the compose screen with a fixed recipient and subject already
 * filled in.
 */
using System;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using LocationUIF.Models;
using Microsoft.Phone.Tasks;

namespace LocationUIF.Utilities
{
    public class EmailTask
    {
        const string UifToAddress = "feedback@locuif.example";
        const string UifSubject = "Managed Location UIF";

        /// <summary>
        /// Creating the object is the action: the compose screen opens at once. Any exception from
        /// building or showing it is reported in a message box with its stack trace instead of
        /// propagating to the caller.
        /// </summary>
        public EmailTask(LocationUifModel locationUif, string userFeedback)
        {
            try
            {
                var emailComposeTask = new EmailComposeTask
                {
                    Body = UifMessage(locationUif, userFeedback),
                    To = UifToAddress,
                    Subject = UifSubject
                };
                emailComposeTask.Show();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.StackTrace, e.Message, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Fills the numbered placeholders {0} to {8} with String.Format. A null fix model becomes
        /// an empty element such as "&lt;GpsLocation&gt;&lt;/GpsLocation&gt;", and a null
        /// userFeedback is written as empty text.
        /// </summary>
        String UifMessage(LocationUifModel locationUif, string userFeedback)
        {
            var message =
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Environment.NewLine +
                  "<LocationUif>" + Environment.NewLine +
                    "<UtcTime>{0}</UtcTime>" + Environment.NewLine +
                    "<DeviceId>{1}</DeviceId>" + Environment.NewLine +
                    "<UserId>{2}</UserId>" + Environment.NewLine +
                    "<ApplicationId>{3}</ApplicationId>" + Environment.NewLine +
                    "<OrionLocation>{4}</OrionLocation>" + Environment.NewLine +
                    "<GpsLocation>{5}</GpsLocation>" + Environment.NewLine +
                    "<UserLocation>{6}</UserLocation>" + Environment.NewLine +
                    "<Debug>{7}</Debug>" + Environment.NewLine +
                    "<UserFeedback>{8}</UserFeedback>" + Environment.NewLine +
                  "</LocationUif>";
            message = String.Format(message,
                            locationUif.UifTime.ToString(),
                            locationUif.DeviceId,
                            locationUif.UserId,
                            locationUif.ApplicationId,
                            locationUif.OrionLocationFix != null ? LocationDetails(locationUif.OrionLocationFix) : "",
                            locationUif.GpsLocationFix != null ? LocationDetails(locationUif.GpsLocationFix) : "",
                            locationUif.UserLocationFix != null ? LocationDetails(locationUif.UserLocationFix) : "",
                            LocationDebug(locationUif),
                            SecurityElement.Escape(userFeedback)
                            );
            return message;
        }

        /// <summary>
        /// The leading newline puts the first debug line on its own line inside the Debug element;
        /// a null DebugInfo yields just that newline.
        /// </summary>
        string LocationDebug(LocationUifModel locationUif)
        {

            return Environment.NewLine + (locationUif.DebugInfo != null ? SecurityElement.Escape(locationUif.DebugInfo) : "");
        }

        /// <summary>
        /// Returns a newline followed by five child elements, each ending in a newline; for
        /// example, latitude 47.5 gives "&lt;Lat&gt;47.5&lt;/Lat&gt;".
        /// </summary>
        string LocationDetails(LocationFixModel locationFix)
        {
            var location =
                "<Lat>{0}</Lat>" + Environment.NewLine + 
                "<Long>{1}</Long>" + Environment.NewLine +
                "<Alt>{2}</Alt>" + Environment.NewLine +
                "<HA>{3}</HA>" + Environment.NewLine +
                "<VA>{4}</VA>" + Environment.NewLine;

            // A fix model with no Location writes 0 for all five values, so the element keeps the
            // same shape.
            if (locationFix == null || locationFix.Location == null)
            {
                location = Environment.NewLine + String.Format(location,
                    0,
                    0,
                    0,
                    0,
                    0
                    );
            }
            else
            {
                location = Environment.NewLine + String.Format(location,
                    locationFix.Location.Latitude,
                    locationFix.Location.Longitude,
                    locationFix.Location.Altitude,
                    locationFix.Location.HorizontalAccuracy,
                    locationFix.Location.VerticalAccuracy
                    );
            }
            return location;
        }
    }
}
