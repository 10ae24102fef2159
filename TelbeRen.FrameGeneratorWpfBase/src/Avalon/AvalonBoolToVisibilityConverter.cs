/*
 * Maps a bool to a Visibility for WPF bindings. True gives Visible; anything else gives the
 * Visibility passed as the converter parameter, or Collapsed if none is given. Converting back
 * yields true only for Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace TelbeRen.FrameGeneratorWpfBase.Avalon
{
	public class AvalonBoolToVisibilityConverter : IValueConverter
	{
        #region Methods
		#region IValueConverter Members
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null or non-bool value counts as false.
			bool source = value is bool ? (bool) value : false;

			Visibility paramVisibility;
			if (parameter is Visibility)
			{
				paramVisibility = (Visibility)parameter;
			}
			else
			{
				paramVisibility = Visibility.Collapsed;
			}

			return source ? Visibility.Visible : paramVisibility;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return (value is Visibility) && ((Visibility)value) == Visibility.Visible;
		}
        #endregion
        #endregion
    }
}
