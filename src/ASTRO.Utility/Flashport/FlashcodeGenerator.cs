using System;
using System.Collections.Generic;
using ASTRO.ModelTiering.Special;

namespace ASTRO.Utility.Flashport
{
    public static class FlashcodeGenerator
    {
        /// <summary>
        /// Sets the field of each named option of the table to that option's value and writes the
        /// 12 bytes as 24 upper-case hexadecimal digits. Names the table does not hold set nothing.
        /// The table, already built for the model, decides which options a portable or Freon radio has.
        /// </summary>
        public static string CalculateFlashcodeByHOption(FlashcodeTable table, List<string> hOptions, bool isPortable, bool isFreon)
        {
            byte[] bytes = new byte[12];
            foreach (string name in hOptions)
            {
                Option option = table.FLASHcode.GetOptionByName(name);
                if (option == null)
                {
                    continue;
                }
                int index = (option.Position - 1) / 8;
                int lowestBit = option.Mask.BitOffset - option.Mask.BitSize + 1;
                int fieldMask = ((1 << option.Mask.BitSize) - 1) << lowestBit;
                bytes[index] = (byte)((bytes[index] & ~fieldMask) | ((option.BitsValue << lowestBit) & fieldMask));
            }
            return Convert.ToHexString(bytes);
        }
    }
}
