/*
 * Forwards number, boolean, string and Base64 conversions to System.Convert.
 */
using PelbeVex.Wrappers.Interfaces;
using System;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around System.Convert.cs
    /// </summary>
    public class ConvertWrapper : IConvertWrapper
    {
        public double ToDouble(object obj)
        {
            return Convert.ToDouble(obj);
        }
        public int ToInt32(string str)
        {
            return Convert.ToInt32(str);
        }

        /// <summary>
        /// Rounds to the nearest integer and sends ties to the even value, so 2.5 gives 2 and 3.5
        /// gives 4.
        /// </summary>
        public int ToInt32(double d)
        {
            return Convert.ToInt32(d);
        }

        public int ToInt32(object obj)
        {
            return Convert.ToInt32(obj);
        }

        public string ToBase64String(byte[] inArray)
        {
            return Convert.ToBase64String(inArray);
        }

        /// <summary>
        /// Static, so it is reached through the class rather than through an instance.
        /// </summary>
        public static string ToString(int value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// Accepts "true" or "false" in any letter case and ignores surrounding whitespace; a null
        /// string gives false.
        /// </summary>
        public bool ToBoolean(string value)
        {
            return Convert.ToBoolean(value);
        }
        public bool ToBoolean(object value)
        {
            return Convert.ToBoolean(value);
        }
    }
}
