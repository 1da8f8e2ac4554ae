/*
 * Checks the entry's flash code, then adds one true or false flag for each option in the APX flash
 * code table for the model number, keyed by option name. Build throws CommonException when a
 * non-empty flash code fails FlashcodeValidator, and otherwise passes on to BuildHOptionList.
 * BuildHOptionList reads each option's field from the first virtual option record and decides its
 * flag from that field's value. For the two band fields it decides using
 * GetFreqBandFlashCodeRelations.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Utility;

namespace ASTRO.ModelTiering.Special.AliasBuilder
{
    public class FlashCodeBuilder : IAliasBuilder
    {
        public void Build(AliasBuilderContext context, Dictionary<string, bool> aliasDic)
        {
            // The entry must be an ASTROMVOEntry. The as cast gives null for any other type, and
            // reading FlashCode from null then throws.
            string flashcode = (context.mvoEntry as ASTROMVOEntry).FlashCode;
            string modelnumber = context.mvoEntry.ModelNumber;

            // A null or empty flash code skips validation, and the option flags are still built.
            if (!string.IsNullOrEmpty(flashcode))
            {
                if (!FlashcodeValidator.Validate(flashcode))
                {
                    throw new CommonException(Pritatro.Common.CustomException.CommonErrorCode.ModelTieringInvalidFlashCode);
                }
            }

            BuildHOptionList(modelnumber, context.VirtualOptionSet, aliasDic);
        }

        /// <summary>
        /// Maps option names to the band field value that counts as supported. It builds a new
        /// dictionary on every call.
        /// </summary>
        protected Dictionary<string, int> GetFreqBandFlashCodeRelations()
        {
            var result = new Dictionary<string, int>();

            result.Add("QA03056", 6);
            result.Add("GA00969", 6);
            result.Add("QA04832", 7);
            result.Add("QA00572", 8);
            result.Add("QA00576", 8);
            result.Add("GA00345", 8);
            result.Add("GA00346", 8);
            result.Add("GA00342", 5);
            result.Add("GA00341", 4);
            result.Add("QA00571", 4);
            result.Add("GA00344", 5);
            result.Add("GA00343", 4);
            result.Add("QA00575", 4);
            result.Add("GA00307", 3);
            result.Add("GA00306", 2);
            result.Add("QA00570", 2);
            result.Add("GA00309", 3);
            result.Add("GA00308", 2);
            result.Add("QA00574", 2);
            result.Add("QA00569", 1);
            result.Add("GA00244", 1);
            result.Add("QA00573", 1);
            result.Add("GA00225", 1);

            return result;
        }

        /// <summary>
        /// Adds an entry for each option name not yet in optList. It returns without change when
        /// the set is null or empty.
        /// </summary>
        protected void BuildHOptionList(string modelNumber, IRecSet virtualOptionSet, Dictionary<string, bool> optList)
        {
            if (virtualOptionSet == null || virtualOptionSet.TotalNum == 0)
            {
                return;
            }
            //key optiontag Value Flash position number.
            Dictionary<string, int> freqBandFlashCode = GetFreqBandFlashCodeRelations();
            //M3880076 and C63166391 support  mc7800
            bool supported = false;
            // The table is always built for the APX family, whatever the entry's own family, and
            // it is disposed after the loops.
            using (var flashcodeTable = new FlashcodeTable(ProductFamily.APX))
            {
                flashcodeTable.InitTable(modelNumber);
                // Twelve groups of eight cover positions 1 to 96. For example, i = 2 and j = 3
                // give pos = 2 * 8 + 3 + 1 = 20.
                for (int i = 0; i < 12; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        int pos = i * 8 + j + 1;
                        IList<Option> options = flashcodeTable.FLASHcode.GetOptionsByPosition(pos);
                        if (options != null)
                        {
                            foreach (Option opt in options)
                            {
                                // The ContainsKey test skips names that an earlier builder or an
                                // earlier position already added. This also keeps the Add calls
                                // below from throwing on a duplicate.
                                if (!optList.ContainsKey(opt.Name) && virtualOptionSet != null && virtualOptionSet.TotalNum != 0)
                                {
                                    // Only the first record of the virtual option set is
                                    // consulted.
                                    IField optionField = virtualOptionSet[0].GetField(opt.OptionFieldName);
                                    int optionValue = flashcodeTable.GetFieldValue(optionField);

                                    // At value 3 this field is marked supported. It then falls to
                                    // the else branch, where 3 is not 1, but supported is already
                                    // true.
                                    if (opt.OptionFieldName == "RadInfoLabtoolQA00569_7800MHZ_A42596" && optionValue == 3)
                                    {
                                        supported = true;
                                    }
                                    // A band field is supported only when its value equals the
                                    // number listed for that option name. For example, GA00342
                                    // maps to 5, so a field value of 5 gives true and 4 gives
                                    // false. A name not in the lookup gives false.
                                    if (opt.OptionFieldName == "RadInfoLabtoolPrimaryBands_A23987" ||
                                        opt.OptionFieldName == "RadInfoLabtoolSecondaryBands_A23988")
                                    {
                                        int bandValue = 0;
                                        //Recombination
                                        if (freqBandFlashCode.TryGetValue(opt.Name, out bandValue) && optionValue == bandValue)
                                        {
                                            supported = true;
                                        }
                                    }
                                    else
                                    {
                                        // Every other field counts as supported only at value 1.
                                        if (optionValue == 1)
                                        {
                                            supported = true;
                                        }
                                    }
                                    if (supported)
                                    {
                                        optList.Add(opt.Name, true);
                                    }
                                    else
                                    {
                                        optList.Add(opt.Name, false);
                                    }
                                    // supported is declared outside the loops, so it is reset here
                                    // to stop a true from carrying into the next option.
                                    supported = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
