/*
 * Adds fixed flags and model-type flags only for entries that ModelTieringConsts.IsNoMVO rejects.
 * NoMVOBuilder makes the opposite check, so only one of the two writes the shared keys.
 */
using System;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using BL.Constructor.ModelTiering;
using BL.Core.Interface;

namespace ASTRO.ModelTiering.Special.AliasBuilder
{
    public class MVOBaseBuilder : IAliasBuilder
    {
        public void Build(AliasBuilderContext context, Dictionary<string, bool> aliasDic)
        {
            if (ModelTieringConsts.IsNoMVO(context.mvoEntry))
            {
                return;
            }
            string modelNumber = context.mvoEntry.ModelNumber;

            aliasDic.Add("NOMVO", false);
            aliasDic.Add("ALWAYS", true);
            aliasDic.Add("NEVER", false);
            aliasDic.Add("DEFAULT", true);
            // PORTABLE and MOBILE are always opposites. A model number that starts with H counts
            // as portable, and any other counts as mobile.
            aliasDic.Add("PORTABLE", !IsModelMobile(modelNumber));
            aliasDic.Add("MOBILE", IsModelMobile(modelNumber));
            // Both deployment defaults are added only when FPS_DEPLOYMENT is absent, so an
            // existing FPS_DEPLOYMENT blocks both.
            if (!aliasDic.ContainsKey("FPS_DEPLOYMENT"))
            {
                aliasDic.Add("FPS_DEPLOYMENT", false);
                aliasDic.Add("DEPOT_DEPLOYMENT", false);
            }
            // The model number itself becomes a true flag. Add throws if it matches a key already
            // present.
            aliasDic.Add(modelNumber, true);
        }

        protected bool IsModelMobile(string modelNumber)
        {
            return !modelNumber.StartsWith("H", StringComparison.Ordinal);
        }
    }
}
