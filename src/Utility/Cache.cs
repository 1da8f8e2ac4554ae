using System;
using System.Collections.Generic;
using System.Linq;
using BL.Constructor.ModelTiering.Engine;

namespace ASTRO.ModelTiering.Special.Utility
{
    /// <summary>
    /// The Freon models of the host's model data, read once.
    /// </summary>
    public static class Cache
    {
        private static readonly Lazy<HashSet<string>> freonModels = new Lazy<HashSet<string>>(() => new HashSet<string>(
            ModelTieringEngineFactory.GetInstance().ModelTieringHOptions.ProductIdentifiers
                .SelectMany(productIdentifier => productIdentifier.Models)
                .Where(model => model.freon)
                .Select(model => model.name),
            StringComparer.OrdinalIgnoreCase));

        public static bool IsFreonModel(string modelNumber)
        {
            return freonModels.Value.Contains(modelNumber);
        }
    }
}
