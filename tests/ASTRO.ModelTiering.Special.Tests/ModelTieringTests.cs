using System.Collections.Generic;
using System.Linq;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using BL.Core.Codeplug;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace ASTRO.ModelTiering.Special.Tests
{
    /// <summary>
    /// Each test parses its own codeplug through TestCodeplug, because ModelTiering writes into the
    /// document it is given and the tests read those writes back.
    /// </summary>
    public class ModelTieringTests
    {
        private const string Code = "210804040208000000000000";
        private const string NoCode = "000000000000000000000000";
        private static readonly string[] Bought = { "QA04447", "Q806", "H38", "QA00571", "QA00575", "QA00583", "Q498" };
        /// <summary>
        /// Doc creates the first four of these as empty Single sets, and RadioWide and Zones come
        /// from their own RecSet calls, so every name here exists in Doc's output. TieredOut
        /// reports names in this order.
        /// </summary>
        private static readonly string[] Sets = { "PortableControl", "MobileControl", "TxPowerLevels", "TxPowerLevelsbyFrequencyRange", "Zones", "RadioWide" };
        /// <summary>
        /// The order matches the comma-joined expectation in the first test, where the flash code
        /// field comes first.
        /// </summary>
        private static readonly string[] OptionFields =
        {
            "RadInfoFLASHportFLASHcode_A8132", "RadInfoLabtoolGeoFence_42325", "RadInfoLabtoolQ806IMBE_A8191", "RadInfoLabtoolH868W968OtarAndMultikey_A8192",
            "RadInfoLabtoolH869W969Multikey_A8193", "RadInfoLabtoolPrimaryBands_A23987", "RadInfoLabtoolSecondaryBands_A23988",
            "RadInfoLabtoolBluetooth_A37042", "RadInfoLabtoolH38G51Smartzone_A8185"
        };

        /// <summary>
        /// The constructor alone, with Upload, writes the model flags and option fields. The
        /// tiering calls run after it, so each later assertion adds to what the earlier ones
        /// established.
        /// </summary>
        [Fact]
        public void TiersACodeplugForItsModelAndOptions()
        {
            // The document starts with NoCode, so the next two assertions pass only if the
            // constructor copied the entry's model and code into it.
            CodeplugDocument doc = Doc(TestCodeplug.Portable, NoCode);
            using (ModelTiering tiering = new ModelTiering(doc, Entry(TestCodeplug.Portable, Code, Bought), ActionTypes.Upload))
            {
                // Model reads number, IsMobile, IsPortable and IsFreon in that order; the portable
                // model sets only IsPortable.
                Assert.Equal("H98UCF9PW6AN,False,True,False", Model(doc));
                Assert.Equal(Code + ",True,True,True,False,4,4,True,True", string.Join(",", OptionFields.Select(f => V(doc, "VirtualRadioOptions", f))));

                // ProcessSpecailRecordset tiers out TxPowerLevels only. The later ProcessRecordset
                // pass adds MobileControl and keeps TxPowerLevels tiered out.
                foreach (string name in Sets)
                    tiering.ProcessSpecailRecordset(Set(doc, name));
                Assert.Equal("TxPowerLevels", TieredOut(doc));
                foreach (string name in Sets)
                    tiering.ProcessRecordset(Set(doc, name));
                Assert.Equal("MobileControl,TxPowerLevels", TieredOut(doc));

                IListField secure = (IListField)Set(doc, "SecureWide")[0].GetField("SecWideGeneralSecureOperation_A9067");
                IField bluetooth = Set(doc, "RadioWide")[0].GetField("RadWideBluetoothBluetoothEnable_A37028");
                IField zone = Set(doc, "Zones")[0].GetField("ZoneName");
                // Each field gets ProcessField and then SetPossibleFPSDefaultValue: a list field,
                // a Bool in a multirecord set and a Str in a List set.
                foreach (IField field in new[] { secure, bluetooth, zone })
                {
                    tiering.ProcessField(field);
                    tiering.SetPossibleFPSDefaultValue(field);
                }
                // Of the list choices, only ID_DISABLED and ID_HARDWARE stay visible for this
                // model and these bought options.
                Assert.Equal("ID_DISABLED,ID_HARDWARE", Visible(secure));
                // Bluetooth becomes a possible MVO-dynamic field with FPS default "True"; the zone
                // name gets neither, but its record default changes.
                Assert.True(bluetooth.IsPossbileMVODynamic);
                Assert.Equal("True", bluetooth.PossbileFPSDefaultValue);
                Assert.False(zone.IsPossbileMVODynamic);
                Assert.Null(zone.PossbileFPSDefaultValue);
                Assert.Equal("Zone One", ((StrField)zone).Default);

                // The keys are field names and the values are the record sets that hold them; the
                // MTF values come back upper case.
                Dictionary<string, MTFData> mtf = tiering.GetMTFData(new Dictionary<string, string> { { "RadWideBluetoothBluetoothEnable_A37028", "RadioWide" }, { "ZoneName", "Zones" } });
                Assert.Equal("TRUE,FALSE", string.Join(",", mtf.Values.Select(m => m.Value)));
                // Called through IModelTiering. ScanList has a count although the document has no
                // such set, and RadioWide is left out of the result.
                Assert.Equal(new Dictionary<string, int> { { "Zones", 16 }, { "ScanList", 8 } },
                    ((IModelTiering)tiering).GetRecsetNumber(new List<string> { "Zones", "ScanList", "RadioWide" }));

                // With Upload, MobileControl is still there after packing on a portable; compare
                // the packing theory, which removes it.
                tiering.RemoveNodeFromStructureForPacking(doc);
                Assert.NotNull(Set(doc, "MobileControl"));
            }
        }

        /// <summary>
        /// The empty model and an all-F code go with ActionTypes.New and an entry without a model.
        /// </summary>
        [Fact]
        public void NoModelKeepsEveryRecordSetAndItsOptionFields()
        {
            CodeplugDocument doc = Doc("", "FFFFFFFFFFFFFFFFFFFFFFFF");
            using (ModelTiering tiering = new ModelTiering(doc, Entry(null), ActionTypes.New))
            {
                foreach (string name in Sets)
                {
                    // TieredOut is set first, so the empty result below shows ProcessRecordset
                    // clearing it when there is no model.
                    Set(doc, name).TieredOut = true;
                    tiering.ProcessRecordset(Set(doc, name));
                }
                Assert.Equal("", TieredOut(doc));
                // The document's code is kept as it was, not replaced from the entry.
                Assert.Equal("FFFFFFFFFFFFFFFFFFFFFFFF", V(doc, "VirtualRadioOptions", "RadInfoFLASHportFLASHcode_A8132"));
                IListField secure = (IListField)Set(doc, "SecureWide")[0].GetField("SecWideGeneralSecureOperation_A9067");
                tiering.ProcessField(secure);
                Assert.Equal("ID_DISABLED", Visible(secure));
            }
        }

        /// <summary>
        /// Flags are IsMobile, IsPortable, IsFreon; the Freon portable is portable with Freon set.
        /// </summary>
        [Theory]
        [InlineData(TestCodeplug.Portable, "False,True,False", "PortableControl")]
        [InlineData(TestCodeplug.Mobile, "True,False,False", "MobileControl")]
        [InlineData(TestCodeplug.FreonPortable, "False,True,True", "PortableControl")]
        public void ModelTypeSetsTheFlagsAndTheControlNodeThatPackingKeeps(string model, string flags, string kept)
        {
            CodeplugDocument doc = Doc(model, NoCode);
            using (ModelTiering tiering = new ModelTiering(doc, Entry(model), ActionTypes.PackingCodeplug))
            {
                Assert.Equal(model + "," + flags, Model(doc));
                tiering.RemoveNodeFromStructureForPacking(doc);
            }
            // Checked after Dispose, so the removal is written into the document itself.
            Assert.Equal(kept, string.Join(",", new[] { "PortableControl", "MobileControl" }.Where(name => Set(doc, name) != null)));
        }

        /// <summary>
        /// New and Clone store an empty model number over "OLD" even for a model that Upload
        /// rejects. Upload trims spaces and NULs and upper-cases, and the 11-character number is
        /// rejected even with New.
        /// </summary>
        [Theory]
        [InlineData("HX8UCF9PW6AN", ActionTypes.New, "")]
        [InlineData("HX8UCF9PW6AN", ActionTypes.Clone, "")]
        [InlineData("HX8UCF9PW6AN", ActionTypes.Upload, null)]
        [InlineData(" h98ucf9pw6an \0\0", ActionTypes.Upload, "H98UCF9PW6AN")]
        [InlineData("H98UCF9PW6A   ", ActionTypes.New, null)]
        public void ModelNumberIsTrimmedAndFormatChecked(string model, ActionTypes action, string stored)
        {
            CodeplugDocument doc = TestCodeplug.Parse(TestCodeplug.VirtualRadioModel("OLD"));
            // A null expectation marks a case the constructor must reject with InvalidArgument.
            if (stored == null)
            {
                Assert.Equal(CommonErrorCode.InvalidArgument, Assert.Throws<CommonException>(() => new ModelTiering(doc, Entry(model), action)).ErrorCode);
                return;
            }
            // The write happens during construction, so the object is disposed at once.
            new ModelTiering(doc, Entry(model), action).Dispose();
            Assert.Equal(stored, V(doc, "VirtualRadioModel", "RadInfoGeneralModelNumber_A8539"));
        }

        /// <summary>
        /// The first record always gets "Zone One". In a List set the second gets the trunking
        /// message, or its resource key for a Ref field. In a Single set the second keeps its own
        /// value in Normal mode and gets "Zone One" in Programmer mode.
        /// </summary>
        [Theory]
        [InlineData("Normal", "List", "Str", "Zone One", "Unable to clone from a trunking radio.")]
        [InlineData("Programmer", "List", "Str", "Zone One", "Unable to clone from a trunking radio.")]
        [InlineData("Normal", "Single", "Str", "Zone One", "Zone 2")]
        [InlineData("Programmer", "Single", "Str", "Zone One", "Zone One")]
        [InlineData("Normal", "List", "Ref", "Zone One", "Unable_to_clone_from_a_trunking")]
        public void FieldTakesTheDefaultOfItsRecord(string mode, string type, string kind, string first, string second)
        {
            // Builds a ZoneName element of the given kind, Str or Ref.
            string Zone(string name) => "<" + kind + " name=\"ZoneName\">" + name + "</" + kind + ">";
            CodeplugDocument doc = TestCodeplug.Parse(TestCodeplug.RecSet("Zones", type, Zone("Zone 1"), Zone("Zone 2")), mode: mode);
            using (ModelTiering tiering = new ModelTiering(doc, Entry(TestCodeplug.Portable), ActionTypes.Upload))
            {
                foreach (IRecord record in Set(doc, "Zones"))
                    tiering.ProcessField(record.GetField("ZoneName"));
            }
            // Only Default changes; the last assertion shows the first record's value is still
            // "Zone 1".
            Assert.Equal(new[] { first, second }, Set(doc, "Zones").Select(record => ((Field<string>)record.GetField("ZoneName")).Default));
            Assert.Equal("Zone 1", V(doc, "Zones", "ZoneName"));
        }

        [Fact]
        public void ListsPciFieldsBitsAndSortedFirmwareVersions()
        {
            using (ModelTiering tiering = Pci("ID_ACMA", true))
            {
                Assert.Equal(new[] { "RadWideFeaturePreAmpUHF_A42962", "RadWideBluetoothBluetoothEnable_A37028", "DataWideWIFIEnable_42506" }, tiering.GetPCIFields());
                // The host version R17.00.00 sets PreAmp and Bluetooth; depot creation at
                // R15.00.00 gives the opposite values. The firmware versions come back in
                // ascending order.
                Assert.Equal("RadWideFeaturePreAmpUHF=True,RadWideBluetoothBluetoothEnable=True,DataWideWIFIEnable=False", Bits(tiering.GetPCIBitsToBeSet("R17.00.00")));
                Assert.Equal("RadWideFeaturePreAmpUHF=False,RadWideBluetoothBluetoothEnable=False,DataWideWIFIEnable=True", Bits(tiering.GetPCIBitsForDepotCPCreation("R15.00.00")));
                Assert.Equal(new[] { "R01.00.00", "R15.01.00", "R16.00.00", "R17.00.00" }, tiering.GetPCIFirewareVersions());
            }
        }

        /// <summary>
        /// Each lower host version drops more bits: R16 loses PreAmp, R15.01 keeps only Bluetooth,
        /// and R15.00 sets none. The RTTE region without Bluetooth leaves only the WiFi bit.
        /// </summary>
        [Theory]
        [InlineData("R16.00.00", "ID_ACMA", true, "RadWideBluetoothBluetoothEnable=True,DataWideWIFIEnable=False")]
        [InlineData("R15.01.00", "ID_ACMA", true, "RadWideBluetoothBluetoothEnable=True")]
        [InlineData("R15.00.00", "ID_ACMA", true, "")]
        [InlineData("R17.00.00", "ID_RTTECOMPLIANT", false, "DataWideWIFIEnable=False")]
        public void PciBitIsSetOnlyWhenEveryCriterionIsMet(string hostVersion, string region, bool bluetooth, string expected)
        {
            using (ModelTiering tiering = Pci(region, bluetooth))
            {
                Assert.Equal(expected, Bits(tiering.GetPCIBitsToBeSet(hostVersion)));
            }
        }

        /// <summary>
        /// A version below 17 counts only on Upload; New with R12 and Upload without a version both
        /// leave the flag false.
        /// </summary>
        [Theory]
        [InlineData(ActionTypes.Upload, "R12.00.00", false, true)]
        [InlineData(ActionTypes.New, "R12.00.00", false, false)]
        [InlineData(ActionTypes.Upload, null, false, false)]
        public void VersionFlagsFollowTheCodeplugVersionOnUpload(ActionTypes action, string version, bool lessThan11, bool lessThan17)
        {
            MVOEntry entry = Entry(TestCodeplug.Portable);
            entry.Version = version == null ? null : new BLVersion(version);
            using (AliasProbe tiering = new AliasProbe(entry, action))
            {
                Assert.Equal(lessThan11, tiering.Alias("SOURCE_CPG_VERSION_LT_11"));
                Assert.Equal(lessThan17, tiering.Alias("SOURCE_CPG_VERSION_LT_17"));
            }
        }

        /// <summary>
        /// Skips the document constructor and calls Init with a null document, so the option
        /// aliases can be read without a codeplug.
        /// </summary>
        private class AliasProbe : ModelTiering
        {
            public AliasProbe(MVOEntry mvo, ActionTypes action)
            {
                ProductFamily = ProductFamily.PF_AUSTROEDACS;
                Init(PACType.BluPAC, null, mvo, action);
            }

            public bool Alias(string name) => m_dictAllOptions[name];
        }

        /// <summary>
        /// Bluetooth is switched by whether QA00583 is bought; no flash code is given.
        /// </summary>
        private static ModelTiering Pci(string region, bool bluetooth)
        {
            return new ModelTiering(Doc(TestCodeplug.Portable, NoCode, region), Entry(TestCodeplug.Portable, null, bluetooth ? new[] { "QA00583" } : new string[0]), ActionTypes.Upload);
        }

        /// <summary>
        /// Every entry is ASTRO25 at R17.00.00; the code defaults to null and the options to none.
        /// </summary>
        private static ASTROMVOEntry Entry(string model, string code = null, params string[] options)
        {
            return new ASTROMVOEntry
            {
                Productfamily = ProductFamily.ASTRO25,
                Version = new BLVersion("R17.00.00"),
                ModelNumber = model,
                FlashCode = code,
                Options = options.Select(tag => new HOption { OptionTag = tag }).ToList()
            };
        }

        /// <summary>
        /// VirtualRadioModel starts empty so every model field read later was written by
        /// ModelTiering; the region defaults to ID_ACMA.
        /// </summary>
        private static CodeplugDocument Doc(string model, string code, string region = "ID_ACMA")
        {
            return TestCodeplug.Parse(TestCodeplug.VirtualRadioModel("") + TestCodeplug.VirtualRadioOptions(model, code, region) +
                TestCodeplug.RecSet("RadioWide", "multirecord", "<Bool name=\"RadWideBluetoothBluetoothEnable_A37028\">False</Bool>") +
                TestCodeplug.RecSet("SecureWide", "multirecord", "<List name=\"SecWideGeneralSecureOperation_A9067\">ID_DISABLED</List>") +
                TestCodeplug.RecSet("Zones", "List", "<Str name=\"ZoneName\">Zone 1</Str>", "<Str name=\"ZoneName\">Zone 2</Str>") +
                string.Concat(Sets.Take(4).Select(name => TestCodeplug.RecSet(name, "Single", ""))));
        }

        /// <summary>
        /// Returns null for a set that packing removed, which the packing assertions rely on.
        /// </summary>
        private static IRecSet Set(IBLDocument doc, string name) => doc.Root.GetRecSetOfTopLevel(name);

        /// <summary>
        /// Reads the first record only; the invariant-culture value gives "True"/"False" for bools.
        /// </summary>
        private static string V(IBLDocument doc, string set, string field) => Set(doc, set)[0].GetField(field).GetFieldValueInvariantCulture();

        private static string Model(IBLDocument doc) =>
            string.Join(",", new[] { "RadInfoGeneralModelNumber_A8539", "RadInfoGeneralIsMobile", "RadInfoGeneralIsPortable", "RadioInfoGeneralIsFreon" }.Select(f => V(doc, "VirtualRadioModel", f)));

        private static string TieredOut(IBLDocument doc) => string.Join(",", Sets.Select(name => Set(doc, name)).Where(set => set.TieredOut).Select(set => set.Name));

        private static string Visible(IListField field) => string.Join(",", field.ValueChoiceMap.Where(c => c.Value.Visibility).Select(c => c.Value.Name));

        /// <summary>
        /// Keeps the field name before the first underscore, e.g. "RadWideFeaturePreAmpUHF_A42962"
        /// becomes "RadWideFeaturePreAmpUHF".
        /// </summary>
        private static string Bits(List<KeyValuePair<string, bool>> bits) => string.Join(",", bits.Select(b => b.Key.Split('_')[0] + "=" + b.Value));
    }
}
