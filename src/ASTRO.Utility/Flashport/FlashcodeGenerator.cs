using System;
using System.Collections.Generic;
using ASTRO.ModelTiering.Special;

namespace ASTRO.Utility.Flashport
{
    public static class FlashcodeGenerator
    {
        /// <summary>
        /// Sets the field of each named option of the table to that option's value and writes the
        /// 12 bytes as 24 upper-case hexadecimal digits. Names match the table's in any case; a
        /// name it does not hold sets nothing. The table, already built for the model, decides
        /// which options a portable or Freon radio has.
        /// </summary>
        public static string CalculateFlashcodeByHOption(FlashcodeTable table, List<string> hOptions, bool isPortable, bool isFreon)
        {
            byte[] bytes = new byte[12];
            foreach (string name in hOptions)
            {
                Option option = table.FLASHcode.GetOptionByName(name.ToUpperInvariant());
                if (option == null)
                {
                    continue;
                }
                int lowestBit = option.Mask.BitOffset - option.Mask.BitSize + 1;
                int fieldMask = ((1 << option.Mask.BitSize) - 1) << lowestBit;
                bytes[option.ByteOffset - 1] = (byte)((bytes[option.ByteOffset - 1] & ~fieldMask) | ((option.BitsValue << lowestBit) & fieldMask));
            }
            return Convert.ToHexString(bytes);
        }
    }
}
