using System;
using System.Collections.Generic;
using System.Linq;
using BL.Constructor.Interface;
using BL.Core.Codeplug;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using RFResourceRepository;
using Xunit;

namespace ASTRO.ModelTiering.Special.Tests
{
    /// <summary>
    /// Checks OptionMismatchCheck against small codeplug records and option lists.
    /// </summary>
    public class OptionMismatchTests
    {
        /// <summary>
        /// The leading colon matches how Check appends an error message after the status.
        /// </summary>
        private const string Trunking = ":" + RFResources.Unable_to_clone_from_a_trunking;
        private const string FlashMismatch = ":" + RFResources.Failure_due_to_mismatch_of_Codeplug_Used_FLASHcode_and_Radio_FLASHcode;

        private static string L(string name, string value)
        {
            return "<List name=\"" + name + "\">" + value + "</List>";
        }

        private static string B(string name, bool value)
        {
            return "<Bool name=\"" + name + "\">" + value + "</Bool>";
        }

        private static string Rows(string set, string field, params string[] values)
        {
            return TestCodeplug.RecSet(set, "List", values.Select(value => L(field, value)).ToArray());
        }

        /// <summary>
        /// The motorcycle and FPP fields are always false here; the GPS and Bluetooth rows in Rules
        /// carry the same fields.
        /// </summary>
        private static string RadioWide(bool bluetooth, bool gps, bool preAmpUhf)
        {
            return B("RadWideBluetoothBluetoothEnable_A37028", bluetooth) + B("RadWideLocationLocationEnable_A8448", gps) + B("RadWideFeaturePreAmpUHF_A42962", preAmpUhf)
                + B("RadInfoGeneralMotorcycleRadio_A8546", false) + B("ZnChanCfgFPPProtectionFPPEnable_A8142", false);
        }

        /// <summary>
        /// Each record comes from a freshly parsed document with a single record set.
        /// </summary>
        private static IRecord FirstRecord(string recSet, string type, string record)
        {
            return TestCodeplug.Parse(TestCodeplug.RecSet(recSet, type, record)).Root.GetRecSetOfTopLevel(recSet)[0];
        }

        /// <summary>
        /// The ordinal sort makes the expected strings independent of result order and culture.
        /// </summary>
        private static string Names(OptionsCollection options)
        {
            return string.Join(" ", options.OptionsList.Select(option => option.OptionID.ResourceID).OrderBy(id => id, StringComparer.Ordinal));
        }

        private static OptionsCollection Purchased(string ids)
        {
            OptionsCollection options = new OptionsCollection();
            // RemoveEmptyEntries makes "" give an empty collection.
            foreach (string id in ids.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                options.OptionsList.Add(new OptionDesItem(string.Empty, new ASTRO_OptionIDDefinition(id), ProductFamily.ASTRO));
            }
            return options;
        }

        /// <summary>
        /// Results read "Name:STATUS" or "Name:STATUS:message", with "RFSS_" cut off the status.
        /// The configuration goes in as option integers.
        /// </summary>
        private static string Check(string model, string purchased, string configuration)
        {
            OptionMismatchCheckArg arg = new OptionMismatchCheckArg
            {
                CodeplugVersion = "R17.00.00",
                ModelNumber = model,
                ProductFamily = ProductFamily.ASTRO25,
                RadioPurchaseOptionCollection = Purchased(purchased),
                ConfigurationOptionList = Purchased(configuration).OptionsList.Select(option => option.OptionID.OptionInt).ToList()
            };
            // Result order is kept as returned, so the expectations encode it.
            return string.Join(", ", new OptionMismatchCheck().RadioOptionCheck(arg).Select(feature =>
                feature.FeatureName + ":" + feature.Status.ToString().Substring("RFSS_".Length) + (string.IsNullOrEmpty(feature.ErrorMessage) ? string.Empty : ":" + feature.ErrorMessage)));
        }

        [Fact]
        public void EvalutationMinimumOptionPerRecord_GivesTheOptionsInUseOfEachMultirecordRecord()
        {
            IRecord multirecord = FirstRecord("RadioWide", "multirecord", RadioWide(true, true, false));
            IRecord list = FirstRecord("RadioWide", "List", RadioWide(true, true, false));
            OptionMismatchCheck check = new OptionMismatchCheck();

            Dictionary<IRecord, OptionsCollection> result = check.EvalutationMinimumOptionPerRecord(new List<IRecord> { multirecord, list });

            // The same fields give GPS and Bluetooth in a multirecord record but nothing in a List
            // record.
            Assert.Equal("OP_00256_GPS_Activation OP_01135_Bluetooth_HID", Names(result[multirecord]));
            Assert.Empty(result[list].OptionsList);
            // An empty or null list gives null, not an empty dictionary.
            Assert.Null(check.EvalutationMinimumOptionPerRecord(new List<IRecord>()));
            Assert.Null(check.EvalutationMinimumOptionPerRecord(null));
        }

        [Fact]
        public void GetMessageForMismatchedOptions_GivesTheMessagesOfTheGivenOptionsInUse()
        {
            CodeplugDocument doc = TestCodeplug.Parse(TestCodeplug.RecSet("RadioWide", "multirecord", RadioWide(true, false, true)));
            OptionMismatchCheck check = new OptionMismatchCheck();

            List<string> messages = check.GetMessageForMismatchedOptions(doc, new List<ASTRO_OptionIDs> { ASTRO_OptionIDs.OP_01135_Bluetooth_HID, ASTRO_OptionIDs.OP_00256_GPS_Activation });

            // GPS gets no message because its field is false in this record; PreAmp is true but
            // was not asked for.
            Assert.Equal(new[] { "Feature Name=\"OP_01135_Bluetooth_HID\", Target object=\"/Configuration[0]/RadioWide[0]/RadWideBluetoothBluetoothEnable_A37028\", Suggestion value=\"Set to False\"." }, messages);
            Assert.Empty(check.GetMessageForMismatchedOptions(doc, new List<ASTRO_OptionIDs>()));
            // Here an empty or null list gives an empty list, unlike
            // EvalutationMinimumOptionPerRecord.
            Assert.Empty(check.GetMessageForMismatchedOptions(doc, null));
        }

        [Fact]
        public void RadioOptionCheck_ReportsEachConfigurationAndPurchasedOption()
        {
            // Configured and bought is AVAILABLE, configured but not bought is MISMATCH, and
            // bought but not configured is NOT_USED. Enhanced_Data is NOT_SUPPORTED.
            Assert.Equal("OP_01407_Enhanced_Data:NOT_SUPPORTED, OP_01218_Multikey:AVAILABLE, OP_01202_Geofence_Standard_A38108:MISMATCH" + FlashMismatch + ", OP_11280_LTE_Operation:NOT_USED",
                Check(TestCodeplug.Portable, "OP_01218_Multikey OP_11280_LTE_Operation", "OP_01218_Multikey OP_01202_Geofence_Standard_A38108 OP_01407_Enhanced_Data"));
        }

        [Theory]
        [InlineData("", TestCodeplug.Portable, false)]
        [InlineData("R17.00.00", null, false)]
        [InlineData("R17.00.00", TestCodeplug.Portable, true)]
        public void RadioOptionCheck_RejectsAMissingInput(string version, string model, bool noPurchase)
        {
            // Any one missing input, an empty version, a null model or a null purchase collection,
            // throws a plain Exception.
            OptionMismatchCheckArg arg = new OptionMismatchCheckArg { CodeplugVersion = version, ModelNumber = model, RadioPurchaseOptionCollection = noPurchase ? null : new OptionsCollection(), ConfigurationOptionList = new List<int>() };

            Assert.Equal("Invalid parameters", Assert.Throws<Exception>(() => new OptionMismatchCheck().RadioOptionCheck(arg)).Message);
        }

        [Fact]
        public void AddMismatchOptionsToMVOEntry_AddsTheModelsOptionsAmongTheMismatches()
        {
            MVOEntry entry = new MVOEntry { Options = new List<HOption>() };
            // 999 is no defined option. Enhanced_Data and 999 add nothing, and the rest are added
            // with the model's tags in mismatch order.
            List<RadioFeatureSet> mismatches = new[] { ASTRO_OptionIDs.OP_01218_Multikey, ASTRO_OptionIDs.OP_00384_Smartzone, ASTRO_OptionIDs.OP_01407_Enhanced_Data, (ASTRO_OptionIDs)999 }
                .Select(id => new RadioFeatureSet { FeatureID = (int)id }).ToList();

            new OptionMismatchCheck().AddMismatchOptionsToMVOEntry(new APXConfiguration { OriginalModelNumber = TestCodeplug.Portable }, mismatches, ProductFamily.ASTRO25, entry);

            Assert.Equal(new[] { "H869:OP_01218_Multikey", "H38:OP_00384_Smartzone" }, entry.Options.Select(option => option.OptionTag + ":" + option.OptionID));
        }

        [Fact]
        public void GetOptionsCollection_ReadsTheOptionsFromXml()
        {
            OptionsCollection options = new OptionMismatchCheck().GetOptionsCollection(ProductFamily.ASTRO25,
                "<Options><Option tag=\"H869\" id=\"OP_01218_Multikey\"/><Option tag=\"QA00583\" id=\"OP_01135_Bluetooth_HID\"/></Options>");

            // Option ids in the XML are names that come back as their integer values.
            Assert.Equal(new[] { "H869:" + (int)ASTRO_OptionIDs.OP_01218_Multikey, "QA00583:" + (int)ASTRO_OptionIDs.OP_01135_Bluetooth_HID },
                options.OptionsList.Select(option => option.OptionTag + ":" + option.OptionID.OptionInt));
        }

        [Fact]
        public void GetUsedAndVisiblePCIs_SelectThePCIsBySetFieldAndByShownField()
        {
            CodeplugDocument doc = TestCodeplug.Parse(TestCodeplug.RecSet("RadioWide", "Single", RadioWide(true, false, false))
                + TestCodeplug.RecSet("DataWide", "Single", B("DataWideWIFIEnable_42506", true)));
            // Tiering out DataWide hides WiFi from the visible PCIs but not from the used ones.
            // Used follows set values, visible follows shown fields, so a false PreAmp is still
            // visible.
            doc.Root.GetRecSetOfTopLevel("DataWide").TieredOut = true;
            OptionMismatchCheck check = new OptionMismatchCheck();

            Assert.Equal(new[] { "QA00583:PCI_BLUETOOTH", "QA04190:PCI_WIFI" }, check.GetUsedPCIs(doc).Select(pci => pci.OptionTag + ":" + pci.OptionID));
            Assert.Equal(new[] { "QA05123:PCI_PREAMP_UHF", "QA00583:PCI_BLUETOOTH" }, check.GetVisiblePCIs(doc).Select(pci => pci.OptionTag + ":" + pci.OptionID));
        }

        /// <summary>
        /// Each row gives a record set, one record's XML, and the expected option ids,
        /// space-separated in ordinal order; "" means no option is in use. Rows come in pairs that
        /// differ in one value.
        /// </summary>
        public static TheoryData<string, string, string> Rules()
        {
            string dataWide = B("DataWideWIFIEnable_42506", false);
            string modems = L("DataWideExternalDataModemType_42843", "ID_SIERRAWIRELESSAIRLINK") + Rows("WirelessModemConfigurationList", "DataWideExternalDataModemType_43362", "ID_NONE", "ID_VML");
            string secure = B("SecureWideAESAlgorithmEnable_43201", false) + B("SecWideGeneralOTAREnable_A7966", false) + L("SecWideGeneralSecureOperation_A9067", "ID_HARDWARE");
            // The OTAR rows use a single empty key record; two key records is what turns on
            // Multikey.
            string softwareOtar = B("SecWideGeneralOTAREnable_A7966", true) + L("SecWideGeneralSecureOperation_A9067", "ID_SOFTWARE") + TestCodeplug.RecSet("EncryptionKeyList", "List", string.Empty);
            const string sbs = "OP_00002_Single_Button_Signaling_SBS";
            return new TheoryData<string, string, string>
            {
                { "ASTROConvPersonality", Rows("ConventionalOneTouch", "CnvPerOneTouchFeature_A19662", "ID_DISABLED", "ID_CALLALERT"), sbs },
                { "ASTROConvPersonality", Rows("ConventionalOneTouch", "CnvPerOneTouchFeature_A19662", "ID_DISABLED"), "" },
                { "PortableControl", Rows("PortableButton", "BtnTrunkingPortableButtonFeature_A19546", "ID_CHANNELSELECT") + Rows("AccessoryButtons", "RadErgoCfgRSMlTrunkingFeature_A19742", "ID_ONETOUCH4"), sbs },
                { "PortableControl", Rows("PortableButton", "BtnTrunkingPortableButtonFeature_A19546", "ID_CHANNELSELECT") + Rows("AccessoryButtons", "RadErgoCfgRSMlTrunkingFeature_A19742", "ID_CHANNELSELECT"), "" },
                { "ConventionalSystem", L("CnvSysFeaturesGroupTMSEable_42809", "ID_DISABLED") + "<Ref name=\"CnvSysGeneralDataProfileSelection_A13266\">DataProfile1</Ref>", "OP_00077_Data_Interface" },
                { "ConventionalSystem", L("CnvSysFeaturesGroupTMSEable_42809", "ID_DISABLED") + "<Ref name=\"CnvSysGeneralDataProfileSelection_A13266\"></Ref>", "" },
                { "DataWide", dataWide + L("DataWideExternalDataModemType_42843", "ID_PRITATROVML"), "OP_01542_Pritatro_VML_Data_Modem_Tethering" },
                { "DataWide", dataWide + L("DataWideModemConnectionType_43350", "ID_WIRED") + modems, "OP_11290_Third_Party_Modem_Tethering" },
                { "DataWide", dataWide + L("DataWideModemConnectionType_43350", "ID_WIRELESS") + modems, "OP_01542_Pritatro_VML_Data_Modem_Tethering" },
                { "DataWide", dataWide + L("DataWideModemConnectionType_43350", "ID_DISABLED") + L("DataWideExternalDataModemType_42843", "ID_PRITATROVML"), "" },
                { "SecureWide", secure + TestCodeplug.RecSet("EncryptionKeyList", "List", string.Empty, string.Empty), "OP_01218_Multikey" },
                { "SecureWide", secure + TestCodeplug.RecSet("EncryptionKeyList", "List", string.Empty), "" },
                { "SecureWide", softwareOtar + B("SecureWideAESAlgorithmEnable_43201", true), "OP_00132_Over_the_Air_Rekeying OP_11287_Advanced_Encryption_Standard" },
                { "SecureWide", softwareOtar + B("SecureWideAESAlgorithmEnable_43201", false), "OP_00104_G193_Advanced_Digital_Privacy_Software" },
                { "ASTRO25FixedNetworkEquipment", L("TrkSysGeneralCoverageType_A7782", "ID_SMARTZONEOMNILINK"), "OP_00384_Smartzone OP_00490_Smartzone_OmniLink" },
                { "ASTRO25FixedNetworkEquipment", L("TrkSysGeneralCoverageType_A7782", "ID_DISABLED"), "OP_00381_Smartnet" },
                { "RadioWide", B("RadWideLocationLocationEnable_A8448", true) + B("RadInfoGeneralMotorcycleRadio_A8546", false) + B("ZnChanCfgFPPProtectionFPPEnable_A8142", false), "OP_00256_GPS_Activation" },
                { "RadioWide", B("RadWideBluetoothBluetoothEnable_A37028", true) + B("RadInfoGeneralMotorcycleRadio_A8546", false), "OP_01135_Bluetooth_HID" },
                { "DataWide", L("DataWideExternalDataModemType_42843", "ID_PRITATROVML"), "OP_01542_Pritatro_VML_Data_Modem_Tethering" },
                { "ASTRO25TrunkingSystem", L("TrkPerFeaturesOTARadioAliasType_42854", "ID_DISABLED") + L("TrkSysFeaturesGroupTMSEable_42804", "ID_DISABLED"), "OP_00361_APCO_25_Trunking" },
            };
        }

        [Theory]
        [MemberData(nameof(Rules))]
        public void GatingRules_FindTheirOptionInUseInARecordOfTheirSet(string recSet, string record, string expected)
        {
            // Always a multirecord set, since the same fields in a List set give no options.
            IRecord target = FirstRecord(recSet, "multirecord", record);

            Assert.Equal(expected, Names(new OptionMismatchCheck().EvalutationMinimumOptionPerRecord(new List<IRecord> { target })[target]));
        }

        /// <summary>
        /// A bought IvMLP counts as AVAILABLE on the portable and NOT_USED on the mobile.
        /// </summary>
        [Theory]
        [InlineData(TestCodeplug.Portable, "IvMLP:AVAILABLE")]
        [InlineData(TestCodeplug.Mobile, "IvMLP:NOT_USED")]
        public void RadioOptionCheck_CountsAPurchasedIvMLPAsAvailableOnPortablesOnly(string model, string expected)
        {
            Assert.Equal(expected, Check(model, "IvMLP", ""));
        }

        /// <summary>
        /// Unless SmartZone is bought, a configured remote desktop is a MISMATCH with the trunking
        /// message.
        /// </summary>
        [Theory]
        [InlineData("", "RemoteMonitorMSDesktop SmartZone", "RemoteMonitorMSDesktop:MISMATCH" + Trunking + ", RemoteMonitorMSDesktop:NOT_SUPPORTED")]
        [InlineData("SmartZone", "RemoteMonitorMSDesktop SmartZone", "RemoteMonitorMSDesktop:MISMATCH" + Trunking + ", RemoteMonitorMSDesktop:NOT_SUPPORTED, SmartZone:NOT_SUPPORTED")]
        [InlineData("RemoteMonitorMSDesktop", "SmartZone", "RemoteMonitorMSDesktop:AVAILABLE")]
        [InlineData("RemoteMonitorMSDesktop SmartZone", "RemoteMonitorMSDesktop", "RemoteMonitorMSDesktop:NOT_SUPPORTED, SmartZone:NOT_USED")]
        [InlineData("", "SmartZone", "SmartZone:NOT_SUPPORTED")]
        public void RadioOptionCheck_ChecksRemoteDesktopAgainstSmartZone(string purchased, string configuration, string expected)
        {
            Assert.Equal(expected, Check(TestCodeplug.Portable, purchased, configuration));
        }

        /// <summary>
        /// With both voice options configured, the result names the bought one, or OpenVoice when
        /// neither is bought.
        /// </summary>
        [Theory]
        [InlineData("PritatroVoice", "PritatroVoice:AVAILABLE, PritatroVoice:NOT_SUPPORTED")]
        [InlineData("OpenVoice", "OpenVoice:AVAILABLE, OpenVoice:NOT_SUPPORTED")]
        [InlineData("", "OpenVoice:MISMATCH" + FlashMismatch + ", OpenVoice:NOT_SUPPORTED")]
        public void RadioOptionCheck_KeepsOneOfTheTwoVoiceOptions(string purchased, string expected)
        {
            Assert.Equal(expected, Check(TestCodeplug.Portable, purchased, "PritatroVoice OpenVoice"));
        }

        /// <summary>
        /// Bought band options are reported even with an empty configuration.
        /// </summary>
        [Theory]
        [InlineData("11", "", "11:NOT_SUPPORTED")]
        [InlineData("11", "11", "11:NOT_SUPPORTED")]
        [InlineData("55", "", "55:NOT_SUPPORTED")]
        [InlineData("21", "", "21:NOT_USED")]
        [InlineData("21 Analogcapability", "", "21:NOT_SUPPORTED, Analogcapability:NOT_USED")]
        public void RadioOptionCheck_CopiesPurchasedBandOptionsIntoTheConfiguration(string purchased, string configuration, string expected)
        {
            Assert.Equal(expected, Check(TestCodeplug.Portable, purchased, configuration));
        }

        /// <summary>
        /// The air interface option is dropped whether bought or not, leaving only Multikey.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("OP_00345_P25_Common_Air_Interface")]
        public void RadioOptionCheck_DropsTheModelDefaultsFromTheResult(string purchased)
        {
            Assert.Equal("OP_01218_Multikey:MISMATCH" + FlashMismatch, Check(TestCodeplug.Portable, purchased, "OP_00345_P25_Common_Air_Interface OP_01218_Multikey"));
        }
    }
}
