using ASTRO.Utility.Flashport;

namespace ASTRO.ModelTiering.Special
{
    public static class FlashcodeValidator
    {
        /// <summary>
        /// An option code is valid when it decodes, that is when it is 24 hexadecimal digits.
        /// </summary>
        public static bool Validate(string flashCode)
        {
            byte[] bytes = null;
            return FlashcodeDecoder.Decode(flashCode, ref bytes);
        }
    }
}
