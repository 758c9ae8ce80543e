/*
 * Converts between strings and byte arrays with UTF-8, and also decodes UTF-16 bytes.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Text;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around System.Text.Encoding to allow for unit testing.
    /// </summary>
    public class EncodingWrapper : IEncodingWrapper
    {
        public Encoding UTF8 => Encoding.UTF8;

        public string GetUnicodeString(byte[] bytes)
        {
            // Decodes as UTF-16 little-endian, taking two bytes per code unit.
            return Encoding.Unicode.GetString(bytes);
        }
        public byte[] GetUTF8Bytes(string s)
        {
            return Encoding.UTF8.GetBytes(s);
        }

        public string GetUTF8String(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
