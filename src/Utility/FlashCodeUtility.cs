using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace ASTRO.ModelTiering.Special.Utility
{
    public static class FlashCodeUtility
    {
        /// <summary>
        /// Every option of the table, true where the option code sets its field to the option's value.
        /// </summary>
        public static Dictionary<OptionDesc, bool> GetHoptionsBasedOnFlashCode(FlashcodeTable table, string flashCode)
        {
            Dictionary<OptionDesc, bool> result = new Dictionary<OptionDesc, bool>();
            foreach (Option option in table.FLASHcode)
            {
                OptionDesc hoption = new OptionDesc()
                {
                    OptionTag = option.Name,
                    OptionID = option.OptionID.ToString(),
                    OptionFieldName = option.OptionFieldName
                };
                result.Add(hoption, table.IsOptionEnabledInFlashcode(option, flashCode));
            }
            return result;
        }
    }
}
