using System;
using System.Globalization;

namespace ASTRO.Utility.Flashport
{
    public static class FlashcodeDecoder
    {
        /// <summary>
        /// An option code is 12 bytes written as 24 hexadecimal digits, byte 0 first. The bytes
        /// are null when the code is not of that form.
        /// </summary>
        public static bool Decode(string flashCode, ref byte[] bytes)
        {
            bytes = null;
            if (flashCode == null || flashCode.Length != 24)
            {
                return false;
            }
            byte[] decoded = new byte[12];
            for (int i = 0; i < decoded.Length; i++)
            {
                if (!byte.TryParse(flashCode.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out decoded[i]))
                {
                    return false;
                }
            }
            bytes = decoded;
            return true;
        }
    }
}
