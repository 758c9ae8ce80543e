/*
 * Exposes the UTF-8 Encoding and converts between strings and UTF-8 bytes; it also decodes bytes
 * as a Unicode string.
 */
using System.Text;
using Windows.Storage.Streams;

namespace PelbeVex.Wrappers.Interfaces;

public interface IEncodingWrapper
{
    Encoding UTF8 { get; }
    string GetUnicodeString(byte[] bytes);
    byte[] GetUTF8Bytes(string s);
    string GetUTF8String(byte[] bytes);
}
