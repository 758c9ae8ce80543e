/*
 * Computes the bounding rectangle of a path given as a PathGeometry, a single PathFigure or a
 * PathFigureCollection. The result is the Rect itself rather than a RectangleGeometry.
 */
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using System;


namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    /// <summary>
    /// Converter that converts PathGeometry to RectGeometry
    /// </summary>
    public class PathGeometryToRectGeometry : IValueConverter
    {
        public object Convert(object value, Type targetType, object? parameter, string? language)
        {
            // Starting from an empty geometry means null or an unsupported type still yields the
            // bounds of a geometry with no figures.
            PathGeometry pathGeometry = new PathGeometry();
            RectangleGeometry rectGeometry = new RectangleGeometry();

            if (value != null)
            {
                if (value is PathGeometry)
                {
                    pathGeometry = value as PathGeometry;
                }
                else if (value is PathFigure)
                {
                    // A lone figure is wrapped in a new collection so that it can be measured like
                    // a full path.
                    pathGeometry.Figures = new PathFigureCollection()
                    {
                        value as PathFigure
                    };
                }
                else if (value is PathFigureCollection)
                {
                    pathGeometry.Figures = (PathFigureCollection)value;
                }
            }

            // The RectangleGeometry only carries the Bounds through; the binding receives its
            // Rect.
            rectGeometry.Rect = pathGeometry.Bounds;

            return rectGeometry.Rect;
        }

        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            throw new NotImplementedException();
        }
    }
}
