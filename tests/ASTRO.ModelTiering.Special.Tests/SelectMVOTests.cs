using System.Collections.Generic;
using System.Linq;
using BL.Core.Codeplug;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace ASTRO.ModelTiering.Special.Tests
{
    public class SelectMVOTests
    {
        private readonly SelectMVO selectMVO = new SelectMVO();

        [Theory]
        [InlineData("R09.00.00", "XTS 5000,SupportedDepotOptions")]
        [InlineData("R10.00.00", "APX 6000,XTS 5000,SupportedDepotOptions")]
        [InlineData("R11.00.00", "APX 6000,XTS 5000,SupportedDepotOptions")]
        [InlineData("R16.00.00", "APX 6000,APX 8500,APX 8500 All-Band,SupportedDepotOptions")]
        [InlineData("R17.00.00", "APX 6000,SupportedDepotOptions")]
        public void ProductIdentifiersAreThoseWhoseRangeHoldsTheVersion(string version, string expected)
        {
            IList<string> identifiers = selectMVO.GetProductIdentifierList(ProductFamily.ASTRO25, new BLVersion(version), RegionName.Global);

            // Order is compared too: SupportedDepotOptions is always last, and at R17 XTS 5000 and
            // APX 8500 are gone.
            Assert.Equal(expected.Split(','), identifiers);
        }

        [Theory]
        [InlineData("APX 8500", "R13.00.00", "M25URS9PW1AN")]
        [InlineData("APX 8500", "R16.00.00", "M25URS9PW1AN,M30QSS9PW1AN")]
        [InlineData("APX 8500 All-Band", "R16.00.00", "M25URS9PW1AN,M30QSS9PW1AN")]
        public void ModelNumbersAreThoseOfTheIdentifierInRange(string identifier, string version, string expected)
        {
            IList<string> models = selectMVO.GetModelNumberList(ProductFamily.ASTRO25, new BLVersion(version), identifier, RegionName.Global);

            // RemoveEmptyEntries lets an empty expected string stand for no models.
            Assert.Equal(expected.Split(',', System.StringSplitOptions.RemoveEmptyEntries), models);
        }

        [Fact]
        public void SupportedVersionsAreReadOncePerFamily()
        {
            List<SupportVersion> versions = selectMVO.GetSupportedVersions(ProductFamily.ASTRO25);

            Assert.Equal(new[] { "R16.00.00", "R17.00.00" }, versions.Select(version => version.value));
            // The second call must return the very same list, so changing the returned list
            // changes what later callers get.
            Assert.Same(versions, selectMVO.GetSupportedVersions(ProductFamily.ASTRO25));
        }

        [Fact]
        public void AModelHasTheOptionsOfItsVersionWithTheirIds()
        {
            MVOEntry entry = new MVOEntry { Productfamily = ProductFamily.ASTRO25, ModelNumber = TestCodeplug.Portable, Version = new BLVersion("R14.00.00") };

            List<HOption> options = selectMVO.GetAvailableOptionForModel(entry);

            Assert.Equal(new[] { "QA04447", "Q806", "QA09000", "Q498", "H869", "QA00569", "QA00571", "QA00575", "H38", "QA01843" }, options.Select(option => option.OptionTag));
            Assert.Equal("OP_01202_Geofence_Standard_A38108", options[0].OptionID);
            // With no version given, the same model has 12 options, against ten at R14.00.00.
            Assert.Equal(12, selectMVO.GetAvailableOptionForTest(TestCodeplug.Portable).Count);
        }

        [Fact]
        public void PseudoModelsKeepEachTagAsItsOwnId()
        {
            List<HOption> fps = selectMVO.GetFPSOptions();
            List<HOption> depot = selectMVO.GetAvailableOptionForModel(new MVOEntry { Productfamily = ProductFamily.ASTRO25, ModelNumber = "SupportedDepotOptions" });

            Assert.Equal(new[] { "QA03055", "EMG_RVT", "H17", "INTERNATIONAL", "QA00583" }, fps.Select(option => option.OptionID));
            Assert.Equal(new[] { "QA03701", "H553" }, depot.Select(option => option.OptionTag));
            // For the depot pseudo-model, each option's ID is its tag.
            Assert.All(depot, option => Assert.Equal(option.OptionTag, option.OptionID));
        }

        [Fact]
        public void TheSupportedSetHoldsEveryModelsOptionsAtTheNewestVersion()
        {
            HashSet<string> options = selectMVO.GetAvailableOptionForSupportedVersion(ProductFamily.ASTRO25);

            Assert.Contains("QA03344", options);
            Assert.Contains("G138", options);
            Assert.Contains("EMG_RVT", options);
            // H43 must stay out, since only each model's options at the newest supported version
            // are gathered.
            Assert.DoesNotContain("H43", options);
        }

        [Theory]
        [InlineData("PORTABLE", true)]
        [InlineData(TestCodeplug.Portable, true)]
        [InlineData("QA01843", true)]
        [InlineData("SOURCE_CPG_VERSION_LT_11", true)]
        [InlineData("NOMVO", false)]
        [InlineData("APX", false)]
        public void AliasesComeFromTheEntry(string alias, bool expected)
        {
            MVOEntry entry = new MVOEntry
            {
                Productfamily = ProductFamily.ASTRO25,
                ModelNumber = TestCodeplug.Portable,
                Version = new BLVersion("R10.05.00"),
                Options = new List<HOption> { new HOption { OptionTag = "qa01843" } }
            };

            // The entry's tag is "qa01843", yet "QA01843" matches, so option tags compare without
            // regard to case.
            Assert.Equal(expected, selectMVO.CheckAliasIsTure(entry, alias));
        }

        [Fact]
        public void AnEntrysAliasesAreCached()
        {
            MVOEntry entry = new MVOEntry { Productfamily = ProductFamily.ASTRO25, ModelNumber = TestCodeplug.Portable, Options = new List<HOption>() };
            Assert.True(selectMVO.CheckAliasIsTure(entry, "PORTABLE"));

            // The second check still answers true for PORTABLE after the model changes, so aliases
            // are kept from the first check on this entry object and not recomputed.
            entry.ModelNumber = TestCodeplug.Mobile;

            Assert.True(selectMVO.CheckAliasIsTure(entry, "PORTABLE"));
        }

        [Fact]
        public void AnEntryWithAnInvalidCodeHasNoAliases()
        {
            ASTROMVOEntry entry = new ASTROMVOEntry { Productfamily = ProductFamily.ASTRO25, ModelNumber = TestCodeplug.Portable, FlashCode = "21080404" };

            CommonException ex = Assert.Throws<CommonException>(() => selectMVO.CheckAliasIsTure(entry, "PORTABLE"));

            // A flash code the table rejects throws this error instead of making the alias false.
            Assert.Equal(CommonErrorCode.ModelTieringInvalidFlashCode, ex.ErrorCode);
        }

        [Theory]
        [InlineData(ProductFamily.ASTRO25, TestCodeplug.Mobile, "MOBILE", true)]
        [InlineData(ProductFamily.APX, TestCodeplug.Mobile, "APX", true)]
        [InlineData(ProductFamily.ASTRO25, "", "NOMVO", true)]
        public void AModelNumbersAliasesNeedNoVersion(ProductFamily family, string model, string alias, bool expected)
        {
            // The APX family holds the "APX" alias, and an empty model number still holds NOMVO.
            Assert.Equal(expected, selectMVO.CheckModelNumberInAliasMap(family, model, alias));
        }

        [Fact]
        public void FPSFieldsAreThoseOfTheSecurePartitionVersion()
        {
            List<string> fields = selectMVO.GetFPSFieldsName(null, new BLVersion("15.00.00"));

            // Only the version picks the fields: 33 at 15.00.00, with the hot-mic field left out.
            Assert.Equal(33, fields.Count);
            Assert.Contains("RadWideLabtoolPAAlertCapability_A42944", fields);
            Assert.DoesNotContain("RadWideLabtoolEmergencyCallOnlywithHotMicCapable_A43162", fields);
        }

        [Fact]
        public void FPSOptionsAreThoseWhoseFieldsAreOn()
        {
            Dictionary<string, string> values = new Dictionary<string, string>
            {
                { "RadWideLabtoolEmergencyRevertCapable_A41918", "True" },
                { "RadWideLabtoolPAAlertCapability_A42944", "False" },
                { "RadInfoGeneralRegionalGovernance_A36710", "ID_RTTECOMPLIANT" }
            };

            Assert.Equal(new[] { "EMG_RVT", "H17" }, selectMVO.GetFPSEnabledOptions(null, values).Select(option => option.OptionTag));
            // The values must come back as the same dictionary instance, not a copy.
            Assert.Same(values, selectMVO.ConvertFPSFieldsToGUIValue(null, values));
        }

        [Theory]
        [InlineData("32", "H92ABC9PW6AN", true)]
        [InlineData("32", TestCodeplug.FreonPortable, false)]
        [InlineData("33", "H92ABC9PW6AN", false)]
        [InlineData("9", TestCodeplug.Mobile, true)]
        [InlineData("10", "H97TGD9PW1AN", false)]
        [InlineData("9", "M30QSS9PW1AN", false)]
        public void InternationalFollowsTheProductIdentifierAndModel(string productModelId, string model, bool expected)
        {
            Dictionary<string, string> values = new Dictionary<string, string>
            {
                { "RadInfoLabtoolProductModelIdentifier_A37178", productModelId },
                { "RadInfoGeneralModelNumber_A8539", model }
            };

            // Identifier 32 gives INTERNATIONAL with H92ABC9PW6AN but not with the Freon portable,
            // and identifier 33 gives it with neither model, so both fields count.
            Assert.Equal(expected, selectMVO.GetFPSEnabledOptions(null, values).Any(option => option.OptionTag == "INTERNATIONAL"));
        }

        [Theory]
        [InlineData(TestCodeplug.FreonPortable, "True", "0", "0", true)]
        [InlineData(TestCodeplug.FreonPortable, "False", "4", "5", false)]
        [InlineData(TestCodeplug.Portable, "False", "4", "ID_GA00344UHFR1HP", true)]
        [InlineData(TestCodeplug.Portable, "True", "ID_QA00571UHFRANGE1", "1", false)]
        public void ExtendedUHFNeedsTheFreonRangeFlagOrTheBandPair(string model, string range1, string primary, string secondary, bool expected)
        {
            Dictionary<string, string> values = new Dictionary<string, string>
            {
                { "RadInfoFrequencyRangesExtendedUHFR1Capable_A41443", "True" },
                { "RadInfoGeneralModelNumber_A8539", model },
                { "RadInfoLabtoolQA00571UHFRange1_A42594", range1 },
                { "RadInfoLabtoolPrimaryBands_A23987", primary },
                { "RadInfoLabtoolSecondaryBands_A23988", secondary }
            };

            // For the Freon portable the QA00571 range flag decides; for the other portable a True
            // flag is not enough and the band pair decides.
            Assert.Equal(expected, selectMVO.GetFPSEnabledOptions(null, values).Any(option => option.OptionTag == "QA03055"));
        }

        [Fact]
        public void TheEntryIsReadFromTheCodeplug()
        {
            CodeplugDocument doc = TestCodeplug.Parse(
                TestCodeplug.VirtualRadioModel(TestCodeplug.Portable) +
                TestCodeplug.VirtualRadioOptions(TestCodeplug.Portable, "210804040208000000000000", "ID_RTTECOMPLIANT") +
                TestCodeplug.RecSet("ExtendedFields", "Single",
                    "<Str name=\"RadInfoLabtoolSecurePartitionVersionNumber_A9076\">09.01.00</Str>" +
                    "<Bool name=\"RadWideLabtoolEmergencyRevertCapable_A41918\">True</Bool>" +
                    "<Bool name=\"RadWideLabtoolPAAlertCapability_A42944\">True</Bool>"), "R16.01.00");

            // An ASTRO25 codeplug must yield an ASTROMVOEntry, or this cast throws.
            ASTROMVOEntry entry = (ASTROMVOEntry)selectMVO.GetMVOEntryFromBLDocument(doc);

            Assert.Equal(TestCodeplug.Portable, entry.ModelNumber);
            Assert.Equal("32", entry.ProductIdentifier);
            Assert.Equal("210804040208000000000000", entry.FlashCode);
            // The version comes from the codeplug's version attribute, not from the secure
            // partition version 09.01.00.
            Assert.Equal("R16.01.00", entry.Version.ToString());
            // PAAlert is True here, yet the options are the same two as when it is False.
            Assert.Equal(new[] { "EMG_RVT", "H17" }, entry.Options.Select(option => option.OptionTag));
        }
    }
}
