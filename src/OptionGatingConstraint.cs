/*
 * Declares the model-type choices and a delegate that tests a FeatureSetConstraints instance.
 */
using BL.Constructor.ModelTiering.Engine;
using BL.Core.Interface;

namespace ASTRO.ModelTiering.Special
{
    public enum ModelTypes
    {
        Portable,
        Mobile,
        All
    }
    public delegate bool OptionGatingConstraint(FeatureSetConstraints instance);
}
