/*
 * Passes a value through in both directions only when it is an IDebugToolViewModel. Any other
 * value, including null, returns Binding.DoNothing, so the binding keeps its current value.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TelbeRen.FrameGeneratorWpfBase.Converters
{
	public class ActiveDocumentConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return TabDocumentConverter(value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return TabDocumentConverter(value);
		}

		private static object TabDocumentConverter(object value)
		{
            if (value is IDebugToolViewModel)
            {
                return value;
            }
            else
            {
				return Binding.DoNothing;
			}
		}
	}
}
