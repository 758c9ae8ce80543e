/*
 * Turns a preview canvas view model into a Point that holds its ScaleOriginX and ScaleOriginY, so
 * the canvas scale origin can be bound from one object.
 */
using Microsoft.UI.Xaml.Data;
using Windows.Foundation;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
	/// <summary>
	/// Converter that gets equivalent plate setting value
	/// </summary>
	public class PointConverter : IValueConverter
	{
		public object Convert(object values, Type targetType, object? parameter, string? culture)
		{
			// Direct cast: a value that does not implement IPreviewCanvasVM throws
			// InvalidCastException, and a null value passes the cast but throws when ScaleOriginX
			// is read.
			IPreviewCanvasVM value = (IPreviewCanvasVM)values;

			double scaleOriginX = value.ScaleOriginX; 
			double scaleOriginY = value.ScaleOriginY;

			if (parameter != null)
			{
				if (parameter.ToString()!.Equals("bookletpageNumber"))
				{
					return new Point(scaleOriginX, scaleOriginY);
				}
			}

			return new Point(scaleOriginX, scaleOriginY);
		}

		public object ConvertBack(object value, Type targetTypes, object? parameter, string? culture)
		{
			throw new NotImplementedException();
		}
	}
}
