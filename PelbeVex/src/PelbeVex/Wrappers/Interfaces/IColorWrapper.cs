/*
 * Builds a Windows.UI Color from alpha, red, green and blue bytes.
 */
using Windows.UI;

namespace PelbeVex.Wrappers.Interfaces;

public interface IColorWrapper
{
    Color FromArgb(byte a, byte r, byte g, byte b);
}
