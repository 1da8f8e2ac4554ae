/*
 * Adds three product-family flags to the alias dictionary. Each flag is true only when the entry's
 * Productfamily equals that family's constant.
 */
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;

namespace ASTRO.ModelTiering.Special.AliasBuilder
{
    public class CommonAliasBuilder : IAliasBuilder
    {
        public void Build(AliasBuilderContext context, Dictionary<string, bool> aliasDic)
        {
            // Dictionary.Add throws if any of these keys already exists. This builder therefore
            // runs once per dictionary, before anything else that adds these keys.
            aliasDic.Add("APX", (context.mvoEntry.Productfamily == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.APX)
                );
            aliasDic.Add("a_Phoneix", (context.mvoEntry.Productfamily == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PHOENIX)
                );
            aliasDic.Add("DENALI", (context.mvoEntry.Productfamily == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DENALI)
                );
        }
    }
}
