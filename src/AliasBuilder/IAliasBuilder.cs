/*
 * Contract for builders that add named boolean flags to a shared dictionary.
 */
using System.Collections.Generic;

namespace ASTRO.ModelTiering.Special.AliasBuilder
{
    public interface IAliasBuilder
    {
        void Build(AliasBuilderContext context, Dictionary<string, bool> aliasDic);
    }
}
