/*
 * Derives four SOURCE_CPG_VERSION_LT flags from the two characters after the first one in the
 * version string, and adds the whole version as a flag. If anything in the try block throws, the
 * catch adds all four flags as false.
 */
using System.Collections.Generic;
using BL.Constructor.ModelTiering;
using BL.Core.Interface;
using BL.Utility;

namespace ASTRO.ModelTiering.Special.AliasBuilder
{
    public class VersionBuilder : IAliasBuilder
    {
        public void Build(AliasBuilderContext context, Dictionary<string, bool> aliasDic)
        {
            string version = ModelTieringConsts.GetVersion(context.mvoEntry);

            try
            {
                // Characters 1 and 2 give first. For example, a first of 5 sets LT_6, LT_11 and
                // LT_17 true and LT_5 false. A version shorter than six characters makes Substring
                // throw.
                int first = version.Substring(1, 2).TryParseEx<int>();
                int second = version.Substring(4, 2).TryParseEx<int>();

                bool source_cpg_version_lt_5 = first < 5;
                bool source_cpg_version_lt_6 = first < 6;
                bool source_cpg_version_lt_11 = first < 11;
                bool source_cpg_version_lt_17 = first < 17;
                aliasDic.Add("SOURCE_CPG_VERSION_LT_5", source_cpg_version_lt_5);
                aliasDic.Add("SOURCE_CPG_VERSION_LT_6", source_cpg_version_lt_6);
                aliasDic.Add("SOURCE_CPG_VERSION_LT_11", source_cpg_version_lt_11);
                aliasDic.Add("SOURCE_CPG_VERSION_LT_17", source_cpg_version_lt_17);
                // The whole version string also becomes a flag, unless an earlier builder already
                // added that key.
                aliasDic.TryAdd(version, true);
            }
            catch
            {
                // A null dictionary makes the first Add in the try block throw, and the dictionary
                // is then left alone here.
                if (aliasDic != null)
                {
                    aliasDic.Add("SOURCE_CPG_VERSION_LT_5", false);
                    aliasDic.Add("SOURCE_CPG_VERSION_LT_6", false);
                    aliasDic.Add("SOURCE_CPG_VERSION_LT_11", false);
                    aliasDic.Add("SOURCE_CPG_VERSION_LT_17", false);
                }
            }
        }
    }
}
