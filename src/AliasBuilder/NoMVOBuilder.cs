/*
 * Fills fixed defaults only when ModelTieringConsts.IsNoMVO accepts the entry. NOMVO is set true,
 * while PORTABLE, MOBILE, INTERNATIONAL and all four SOURCE_CPG_VERSION_LT flags are set false.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using BL.Constructor.ModelTiering;
using BL.Core.Interface;
namespace ASTRO.ModelTiering.Special.AliasBuilder
{
    public class NoMVOBuilder : IAliasBuilder
    {
        public void Build(AliasBuilderContext context, Dictionary<string, bool> aliasDic)
        {
            if (!ModelTieringConsts.IsNoMVO(context.mvoEntry))
            {
                return;
            }
            aliasDic.Add("ALWAYS", true);
            aliasDic.Add("NEVER", false);
            aliasDic.Add("DEFAULT", true);
            aliasDic.Add("PORTABLE", false);
            aliasDic.Add("MOBILE", false);
            // Unlike MVOBaseBuilder, this tests DEPOT_DEPLOYMENT, and it then adds both keys
            // together.
            if (!aliasDic.ContainsKey("DEPOT_DEPLOYMENT"))
            {
                aliasDic.Add("FPS_DEPLOYMENT", false);
                aliasDic.Add("DEPOT_DEPLOYMENT", false);
            }
            // VersionBuilder also adds these keys, so running both on one dictionary makes Add
            // throw.
            aliasDic.Add("SOURCE_CPG_VERSION_LT_5", false);
            aliasDic.Add("SOURCE_CPG_VERSION_LT_6", false);
            aliasDic.Add("SOURCE_CPG_VERSION_LT_11", false);
            aliasDic.Add("SOURCE_CPG_VERSION_LT_17", false);
            aliasDic.Add("NOMVO", true);
            aliasDic.Add("INTERNATIONAL", false);
        }
    }
}
