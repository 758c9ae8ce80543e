/*
 * Builds a Windows.UI.Color from alpha, red, green and blue bytes, each from 0 to 255.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.UI;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around Windows.UI.Color type.
    /// </summary>
    public class ColorWrapper : IColorWrapper
    {
        public Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return Color.FromArgb(a, r, g, b);
        }
    }
}
