/*
 * Maps a bool binding value to Visible or Collapsed and back, so view elements can be shown or
 * hidden.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace LocationUIF.Utilities
{
    public class VisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a bool; a null or another type throws on the cast.
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (Visibility)value == Visibility.Visible;
        }
    }
}
