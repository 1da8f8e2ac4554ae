// Stand-in for the host program: helpers of the sibling module ASTRO.RadioFeatures.
using System.Linq;
using System.Xml.Linq;
using BL.Constructor.ModelTiering.Engine;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace ASTRO.RadioFeatures.Utility
{
    public static class UtilityMack
    {
        /// <summary>Portable models are those whose number starts with "H".</summary>
        public static bool IsPortable(string modelNumber)
        {
            return modelNumber.StartsWith("H", System.StringComparison.Ordinal);
        }
    }

    public static class PCIMack
    {
        public enum Condition
        {
            HideCondition,
            ClearCondition
        }

        /// <summary>
        /// The data file's PCIs whose codeplug field (in the first record of its top-level record set)
        /// is set, for the hide condition, or is there and not tiered out, for the clear condition.
        /// </summary>
        public static HOption[] EnumPCIs(IBLDocument doc, Condition condition)
        {
            return ModelTieringEngineFactory.GetInstance().PCIs.Where(pci => Meets(doc, pci, condition))
                .Select(pci => new HOption { OptionTag = (string)pci.Attribute("tag"), OptionID = (string)pci.Attribute("id") }).ToArray();
        }

        private static bool Meets(IBLDocument doc, XElement pci, Condition condition)
        {
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel((string)pci.Attribute("recSet"));
            IField field = recSet == null || recSet.TotalNum == 0 ? null : recSet[0].GetField((string)pci.Attribute("field"));
            if (condition == Condition.HideCondition)
            {
                IBoolField flag = field as IBoolField;
                return flag != null && flag.Value;
            }
            return field != null && !recSet.TieredOut;
        }
    }
}
