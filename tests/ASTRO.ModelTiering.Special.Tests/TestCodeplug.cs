using System.Linq;
using System.Xml.Linq;
using ASTRO.ModelTiering.Special;
using BL.Core.Codeplug;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.ModelTiering.Special.Tests
{
    /// <summary>Codeplugs for the tests, in the stand-in loader's XML form.</summary>
    internal static class TestCodeplug
    {
        public const string Portable = "H98UCF9PW6AN";
        public const string Mobile = "M25URS9PW1AN";
        public const string FreonPortable = "H92WCF9PW6AN";

        public static CodeplugDocument Parse(string recSets, string version = "R17.00.00", string mode = "Normal")
        {
            // Version and mode are pasted into the attributes without escaping, so they must hold
            // no quotes or angle brackets.
            return CodeplugDocument.Parse(XElement.Parse(
                "<Codeplug productLine=\"ASTRO25\" version=\"" + version + "\" mode=\"" + mode + "\">" + recSets + "</Codeplug>"));
        }

        public static string RecSet(string name, string type, params string[] records)
        {
            // Each string in records becomes one Record, inserted as raw XML.
            return "<RecSet name=\"" + name + "\" type=\"" + type + "\">" + string.Concat(records.Select(record => "<Record>" + record + "</Record>")) + "</RecSet>";
        }

        public static string VirtualRadioModel(string modelNumber)
        {
            return RecSet("VirtualRadioModel", "Single",
                "<Str name=\"RadInfoGeneralModelNumber_A8539\">" + modelNumber + "</Str><Int name=\"RadInfoLabtoolProductModelIdentifier_A37178\">32</Int>" +
                "<Bool name=\"RadInfoGeneralIsMobile\">False</Bool><Bool name=\"RadInfoGeneralIsPortable\">False</Bool><Bool name=\"RadioInfoGeneralIsFreon\">False</Bool>");
        }

        /// <summary>The option code, the region and every option field of the model's table, all off.</summary>
        public static string VirtualRadioOptions(string modelNumber, string flashCode, string region = "ID_ACMA")
        {
            // The table is disposed once the XML string is built.
            using (FlashcodeTable table = new FlashcodeTable(ProductFamily.ASTRO25))
            {
                table.InitTable(modelNumber);
                return RecSet("VirtualRadioOptions", "Single",
                    "<Str name=\"RadInfoFLASHportFLASHcode_A8132\">" + flashCode + "</Str><List name=\"RadInfoGeneralRegionalGovernance_A36710\">" + region + "</List>" +
                    string.Concat(table.FLASHcode.GroupBy(option => option.OptionFieldName).Select(field => field.First().Mask.BitSize > 1
                        ? "<Int name=\"" + field.Key + "\">0</Int>"
                        : "<Bool name=\"" + field.Key + "\">False</Bool>")));
            }
        }
    }
}
