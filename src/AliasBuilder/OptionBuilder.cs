/*
 * Adds every option tag on the entry as a true flag, upper-cased with the invariant culture. A
 * null entry or null option list adds nothing.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using BL.Core.Interface;

namespace ASTRO.ModelTiering.Special.AliasBuilder
{
    public class OptionBuilder : IAliasBuilder
    {
        public void Build(AliasBuilderContext context, Dictionary<string, bool> aliasDic)
        {
            if (context.mvoEntry != null)
            {
                if (context.mvoEntry.Options != null)
                {
                    foreach (HOption hopt in context.mvoEntry.Options)
                    {
                        // A tag already present keeps its existing value. This covers tags from
                        // another builder and duplicates that differ only in case.
                        if (!aliasDic.ContainsKey(hopt.OptionTag.ToUpperInvariant()))
                        {
                            aliasDic.Add(hopt.OptionTag.ToUpperInvariant(), true);
                        }
                    }
                }
            }
        }
    }
}
