// Stand-in for the host program: its entity model (model entries, options, versions, clone-check results).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class MVOEntry
    {
        public ProductFamily Productfamily { get; set; }
        public BLVersion Version { get; set; }
        public string ModelNumber { get; set; }
        public RegionName Region { get; set; }
        public List<HOption> Options { get; set; }
    }

    public class ASTROMVOEntry : MVOEntry
    {
        public string FlashCode { get; set; }
        public string ProductIdentifier { get; set; }
    }

    public class HOption
    {
        public string OptionTag { get; set; }
        public string OptionID { get; set; }
    }

    public class OptionDesc : HOption
    {
        public string OptionFieldName { get; set; }
    }

    public class OptionsCollection
    {
        private readonly List<OptionDesItem> optionsList = new List<OptionDesItem>();

        public List<OptionDesItem> OptionsList
        {
            get { return optionsList; }
        }

        public bool ContainOptionID(int optionID)
        {
            return optionsList.Any(item => item.OptionID.OptionInt == optionID);
        }

        /// <summary>Reads &lt;Options&gt;&lt;Option tag="GA01202" id="OP_01202_Geofence_Standard_A38108"/&gt;...&lt;/Options&gt;.</summary>
        public static OptionsCollection DeserializeFromXML(string xml)
        {
            OptionsCollection result = new OptionsCollection();
            foreach (XElement option in XElement.Parse(xml).Elements("Option"))
            {
                result.OptionsList.Add(new OptionDesItem((string)option.Attribute("tag"), new ASTRO_OptionIDDefinition((string)option.Attribute("id")), ProductFamily.ASTRO));
            }
            return result;
        }
    }

    public class RadioFeatureSet
    {
        public int FeatureID { get; set; }
        public bool Visible { get; set; }
        public string FeatureName { get; set; }
        public RadioFeatureStatus Status { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>A version such as "R17.00.00" or "17.00.00"; an empty one stands for no bound.</summary>
    public class BLVersion
    {
        public const string DefaultVersion = "00.00.00";

        public readonly string version;

        public BLVersion(string value)
        {
            version = string.IsNullOrEmpty(value) ? DefaultVersion : value.TrimStart('R', 'r');
        }

        private static int Compare(BLVersion left, BLVersion right)
        {
            int[] a = left.version.Split('.').Select(int.Parse).ToArray();
            int[] b = right.version.Split('.').Select(int.Parse).ToArray();
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int diff = (i < a.Length ? a[i] : 0) - (i < b.Length ? b[i] : 0);
                if (diff != 0)
                {
                    return diff;
                }
            }
            return 0;
        }

        public static bool operator <=(BLVersion left, BLVersion right)
        {
            return Compare(left, right) <= 0;
        }

        public static bool operator >=(BLVersion left, BLVersion right)
        {
            return Compare(left, right) >= 0;
        }

        public override string ToString()
        {
            return "R" + version;
        }
    }

    public class Configuration
    {
    }

    public class APXConfiguration : Configuration
    {
        public string OriginalModelNumber { get; set; }
    }

    public class SupportVersion
    {
        public ProductFamily family;
        public string value;
    }

    /// <summary>A field's model-tiering flag in the current model: "TRUE" or "FALSE".</summary>
    public class MTFData
    {
        public string Value { get; set; }
    }
}

namespace Pritatro.CommonCPS.Server.EntityModel.GenericModel
{
    public class OptionIDDefinition
    {
        public string ResourceID { get; protected set; }
        public int OptionInt { get; protected set; }
    }

    public class ASTRO_OptionIDDefinition : OptionIDDefinition
    {
        /// <summary>Takes an option id by its name or its number.</summary>
        public ASTRO_OptionIDDefinition(string optionID)
        {
            ResourceID = optionID;
            OptionInt = (int)Enum.Parse(typeof(ASTRO_OptionIDs), optionID);
        }
    }

    public class OptionDesItem
    {
        public OptionDesItem(string optionTag, OptionIDDefinition optionID, ProductFamily productFamily)
        {
            OptionTag = optionTag;
            OptionID = optionID;
        }

        public string OptionTag { get; private set; }
        public OptionIDDefinition OptionID { get; private set; }
        public bool Visible { get; set; }
    }
}
