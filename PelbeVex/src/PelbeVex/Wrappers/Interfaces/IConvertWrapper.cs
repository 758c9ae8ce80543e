/*
 * Converts to double, int and bool from strings, objects or doubles, and encodes a byte array as
 * base64.
 */
namespace PelbeVex.Wrappers.Interfaces;

public interface IConvertWrapper
{
    double ToDouble(object obj);
    int ToInt32(string str);
    int ToInt32(double d);
    int ToInt32(object obj);
    string ToBase64String(byte[] inArray);
    bool ToBoolean(string value);
    bool ToBoolean(object value);
}
