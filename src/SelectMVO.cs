/*
 * Answers model-tiering queries: which product identifiers, model numbers and options apply to a
 * version, which options a flashcode turns on, and whether an alias holds for an entry. Identifier
 * and model lists come from the engine factory's shared option data and are filtered through
 * CheckVerionInRange. Option lists come from a model-tiering engine and are joined to a flashcode
 * table for IDs. Supported versions are cached per instance, and alias engines are cached in a
 * static, size-bounded dictionary guarded by one static lock. GetMVOEntryFromBLDocument reads the
 * model, identifier and flashcode from a document, then chains GetFPSFieldsName,
 * GetSpecfiedFieldsValue and GetFPSEnabledOptions to fill the entry's options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using System.Collections;
using System.Reflection;
using System.Data;
using BL.Constructor.ModelTiering;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering.Engine;
using ASTRO.Utility;
using CPS.Utility.Ish;
using Pritatro.Common.CustomException;
using ASTRO.Utility.Flashport;
using BL.Compile.Core.Ish.Layouts;
using ASTRO.ModelTiering.Special.Utility;
using System.Globalization;
namespace ASTRO.ModelTiering.Special
{
    /// <summary>
    /// Holds a per-instance supported-version cache, and shares the alias-engine cache and its lock
    /// with every other instance.
    /// </summary>
    public class SelectMVO : ISelectMVO
    {
        #region select mvo

        /// <summary>
        /// Options is not assigned here, so it keeps whatever MVOEntry gives it by default.
        /// </summary>
        public static MVOEntry CreateEntry(ProductFamily productFamily,
            BLVersion version,
            RegionName region,
            string modelNumber)
        {
            return new MVOEntry()
            {
                Productfamily = productFamily,
                Version = version,
                ModelNumber = modelNumber,
                Region=region
            };
        }

        /// <summary>
        /// Walks every product identifier from the factory's shared options and keeps only those
        /// whose version range contains the version. Every name of a kept identifier is added.
        /// Names are not de-duplicated, so a name shared by two in-range identifiers appears twice.
        /// </summary>
        public IList<string> GetProductIdentifierList(ProductFamily productFamily, BLVersion version, RegionName region)
        {
            List<String> identifierNames = new List<string>();

            foreach (ProductIdentifier productIdentifier in ModelTieringEngineFactory.GetInstance().ModelTieringHOptions.ProductIdentifiers)
            {
                // An identifier that has a name equal to "SupportedFPSOptions" is skipped as a
                // whole, including all its other names. The match is exact and case-sensitive.
                if (!productIdentifier.ProductIdentifierNames.Any(x => x.name == "SupportedFPSOptions")
                    &&
                    CheckVerionInRange(version, new BLVersion(productIdentifier.startVersion), new BLVersion(productIdentifier.endVersion)))
                {
                    foreach (ProductIdentifierName productIdentifierName in productIdentifier.ProductIdentifierNames)
                    {
                        identifierNames.Add(productIdentifierName.name);
                    }
                }
            }
            return identifierNames;
        }

        /// <summary>
        /// Returns an empty list, not null, when no identifier carries the given name or the
        /// matching identifier has no models.
        /// </summary>
        public IList<string> GetModelNumberList(ProductFamily productFamily, BLVersion version, string productIdentifier, RegionName region)
        {
            List<String> modelNames = new List<string>();
            // Any name of an identifier is matched, as GetProductIdentifierList lists every name.
            ProductIdentifier product = ModelTieringEngineFactory.GetInstance().ModelTieringHOptions.ProductIdentifiers.FirstOrDefault(t => t.ProductIdentifierNames.Any(x => x.name == productIdentifier));

            if (product == null||product.Models==null)
            {
                return modelNames;
            }
            // Only the first matching identifier is searched, and its models are filtered by the
            // same inclusive range rule as identifiers.
            foreach (Model model in product.Models)
            {
                if (CheckVerionInRange(version, new BLVersion(model.startVersion), new BLVersion(model.endVersion)))
                {
                    modelNames.Add(model.name);
                }
            }
            
            return modelNames;
        }

        /// <summary>
        /// Filled lazily, one entry per family. Callers receive the cached list itself, so a caller
        /// that changes the list changes what later calls return.
        /// </summary>
        private Dictionary<ProductFamily, List<SupportVersion>> supportedVersionCache = new Dictionary<ProductFamily, List<SupportVersion>>();
        public virtual List<SupportVersion> GetSupportedVersions(ProductFamily productFamily)
        {
            // Locking on the dictionary makes concurrent first calls for a family compute the list
            // once and keeps reads and writes from overlapping.
            lock(supportedVersionCache)
            {
                if (!supportedVersionCache.ContainsKey(productFamily))
                {
                    supportedVersionCache[productFamily] = GetSupportedVersions_internal(productFamily);
                }

                return supportedVersionCache[productFamily];
            }
        }


        /// <summary>
        /// Does the uncached work behind GetSupportedVersions by filtering the factory's
        /// supported-version data by family.
        /// </summary>
        private List<SupportVersion> GetSupportedVersions_internal(ProductFamily productFamily)
        {
            return ModelTieringUtility.FindSupportedVerByProductFamily(ModelTieringEngineFactory.GetInstance().ModelTieringSupportedVersions, productFamily);
        }


        /// <summary>
        /// ModelNumber serves as the product identifier. It is upper-cased for the engine lookup
        /// but passed unchanged to the flashcode table. The engine supplies option tags in order.
        /// Each tag is joined by exact, case-sensitive name to the table's options to get an ID. A
        /// tag with no table entry is dropped, unless the identifier is one of the two special
        /// option-list identifiers.
        /// </summary>
        public List<HOption> GetAvailableOptionForModel(MVOEntry mvoEntry)
        {
           

            string productIdentifier = mvoEntry.ModelNumber;

            List<String> optionTags = ModelTieringEngineFactory.GetInstance(productIdentifier.ToUpperInvariant(),
                mvoEntry.Version).GetAvailableOptionForModel();

            List<HOption> resultList = new List<HOption>();
            List<HOption> allHOptions = new List<HOption>();
            // Every table option is copied into plain HOption objects first, so the join below
            // runs after the table has been disposed.
            using (var flashcodeTab = new FlashcodeTable(mvoEntry.Productfamily))
            {
                flashcodeTab.InitTable(productIdentifier);
                foreach (var option in flashcodeTab.FLASHcode)
                {
                    allHOptions.Add(new HOption()
                    {
                        OptionID = option.OptionID.ToString(),
                        OptionTag = option.Name
                    });
                }
            }
            foreach (var item in optionTags)
            {
                // Only the first table option with that name is used. A tag repeated by the engine
                // yields a repeated result entry.
                var hoption = allHOptions.FirstOrDefault(t => t.OptionTag == item);
                if (hoption != null)
                {
                    resultList.Add(hoption);
                }
                else if (productIdentifier.ToUpperInvariant() == "SupportedFPSOptions".ToUpperInvariant())
                {
                    // For the special identifiers, an unmatched tag is kept with the tag text also
                    // used as its ID. For example, tag "X" becomes OptionTag "X" and OptionID "X".
                    HOption option = new HOption();
                    option.OptionTag = item;
                    option.OptionID = item;
                    resultList.Add(option);
                }
                else if (productIdentifier.ToUpperInvariant() == "SupportedDepotOptions".ToUpperInvariant())
                {
                    HOption option = new HOption();
                    option.OptionTag = item;
                    option.OptionID = item;
                    resultList.Add(option);
                }
               
            }

            return resultList;
        }


        /// <summary>
        /// Uses the factory overload that takes only a model number, with no version and no
        /// upper-casing.
        /// </summary>
        public List<String> GetAvailableOptionForTest(string modelNumber)
        {
            return ModelTieringEngineFactory.GetInstance(modelNumber).GetAvailableOptionForModel();
        }

        /// <summary>
        /// The available-tag set for the latest supported version is built before the flashcode is
        /// validated. An invalid flashcode still triggers that engine lookup before CommonException
        /// is thrown.
        /// </summary>
        public List<OptionDesc> GetHOptions(string modelNumber, string flashCode)
        {

            HashSet<string> availableTags = GetAvailableOptionForSupportedVersion(ProductFamily.ASTRO25);
            if (!FlashcodeValidator.Validate(flashCode))
            {
                throw new CommonException(ModelTieringErrorCode.InvalidFlashCode);
            }
            List<OptionDesc> resultList = new List<OptionDesc>();
            Dictionary<OptionDesc, bool> dictHOptions = GetHoptionsBasedOnFlashCode(modelNumber, flashCode);
            foreach (var item in dictHOptions)
            {
                // Both conditions must hold. An option that is on in the flashcode but missing
                // from the latest version's available tags is left out, and so is an available
                // option that is off.
                if (availableTags.Contains(item.Key.OptionTag) 
                    &&item.Value)
                {
                    resultList.Add(item.Key);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Decodes the flashcode into 12 bytes, treated as 96 bit positions numbered from 1. The
        /// ASTRO25 table is asked for the options at each position. Every option found is recorded
        /// with true when its masked value equals its BitsValue, and false otherwise.
        /// </summary>
        public static Dictionary<OptionDesc, bool> GetHoptionsBasedOnFlashCode(string modelNumber, string flashCode)
        {
            Dictionary<OptionDesc, bool> result = new Dictionary<OptionDesc, bool>();

            // Sized to the 12 bytes the loops below read. Decode may replace the array through the
            // ref parameter, which is why the length is checked after the call.
            byte[] decodeResult = new byte[12];
            FlashcodeDecoder.Decode(flashCode, ref decodeResult);
            // Decode reports its result through a ref array, so its length is checked again here;
            // anything other than exactly 12 bytes is treated as an invalid option code.
            if (decodeResult == null||decodeResult.Length!=12)
            {
                throw new CommonException(ModelTieringErrorCode.InvalidFlashCode);
            }
            // The table is always built for ASTRO25, whatever family the model belongs to.
            using (var flashcodeTab = new FlashcodeTable(ProductFamily.ASTRO25))
            {
                flashcodeTab.InitTable(modelNumber);

                for (int i = 0; i < 12; i++)
                {
                    int byteInFlashCode = decodeResult[i];
                    for (int j = 0; j < 8; j++)
                    {
                        // Positions are 1-based: byte i, bit j maps to i*8+j+1. For example, i=2
                        // and j=5 give position 22, and i=11 and j=7 give 96.
                        int index = i * 8 + j + 1;
                        IList<Option> optionList = flashcodeTab.FLASHcode.GetOptionsByPosition(index);
                        if (optionList != null)
                        {
                            foreach (var option in optionList)
                            {
                                // The mask is applied to the whole byte of this position, not to a
                                // single bit. This lets an option cover several bits of that byte.
                                int value = option.Mask.Apply(byteInFlashCode, MaskApplication.ShiftRight);
                                OptionDesc hoption = new OptionDesc()
                                {
                                    OptionTag = option.Name,
                                    OptionID = option.OptionID.ToString(),
                                    OptionFieldName=option.OptionFieldName
                                };

                                // Disabled options are recorded too, so callers can tell an option
                                // that is off from one the table does not list. Add throws if an
                                // equal OptionDesc key is already present.
                                if (value == option.BitsValue)
                                {
                                    result.Add(hoption, true);
                                }
                                else
                                {
                                    result.Add(hoption, false);
                                }
                            }
                        }

                    }
                }
            }
            return result;
        }
        

        /// <summary>
        /// Builds an entry with no version or region and empty options, then asks a fresh engine
        /// from the factory. Unlike CheckAliasIsTure, this path does not use the engine cache.
        /// </summary>
        public bool CheckModelNumberInAliasMap(ProductFamily productFamily, string modelNumber,string aliasName)
        {
            MVOEntry mvoEntry = new MVOEntry()
            {
                Productfamily = productFamily,
                ModelNumber = modelNumber,
                Options=new List<HOption>()
            };

            return ModelTieringEngineFactory.GetInstance(mvoEntry).ModelTieringData.EvaluateOptions(aliasName);
            
        }

        /// <summary>
        /// Upper bound on cached engines. Once an add goes past it, entries are removed until the
        /// count is back to this value.
        /// </summary>
        const int MAXCACHESIZE = 20;
        /// <summary>
        /// Static, so it is shared by all instances and guarded by lockObj. A hit needs an MVOEntry
        /// that is equal under MVOEntry's own Equals and GetHashCode.
        /// </summary>
        static Dictionary<MVOEntry, CModelTieringEngine> modelTieringInstanceCache = new Dictionary<MVOEntry, CModelTieringEngine>();
        /// <summary>
        /// Evaluates the alias on a cached engine when the entry is known. Otherwise it creates the
        /// engine, caches it, trims the cache and evaluates. Evaluation runs while the lock is
        /// held, so evaluations from different threads happen one at a time.
        /// </summary>
        public bool CheckAliasIsTure(MVOEntry mvo, string aliasName)
        {
            // This first lookup holds the lock too, since another thread may be adding or
            // removing entries inside the lock below.
            lock (lockObj)
            {
                if (modelTieringInstanceCache.ContainsKey(mvo))
                { //get result from cache
                    return modelTieringInstanceCache[mvo].ModelTieringData.EvaluateOptions(aliasName);
                }
            }
            // need lock for this method,due to the CModelTieringEngine may be created repetedly
            lock (lockObj)
            {
                // Checked again because another thread may have added this entry between the two
                // lock blocks. Without this check, Add would throw on the duplicate key.
                if (!modelTieringInstanceCache.ContainsKey(mvo))
                {
                     // not have the entry in dict
                    CModelTieringEngine instance = ModelTieringEngineFactory.GetInstance(mvo);
                    modelTieringInstanceCache.Add(mvo, instance);
                    // Only one entry is added before this loop, so it removes at most one entry.
                    // The entry removed is whichever one the dictionary enumerates first.
                    while (modelTieringInstanceCache.Count > MAXCACHESIZE)
                    {
                        // remove the first entry 
                        modelTieringInstanceCache.Remove(modelTieringInstanceCache.First().Key);
                    }
                    // Uses the local instance, so the result is still computed even if eviction
                    // just removed this entry.
                    return instance.ModelTieringData.EvaluateOptions(aliasName);
                }
                else
                {
                    return modelTieringInstanceCache[mvo].ModelTieringData.EvaluateOptions(aliasName);
                }

            }

            
        }
        /// <summary>
        /// Static lock object shared by every instance. It guards all access to
        /// modelTieringInstanceCache.
        /// </summary>
        static object lockObj = new object();
        #endregion
        #region FPS options
        /// <summary>
        /// Returns field name to value, with values formatted in invariant culture. A null document
        /// gives an empty dictionary. Add throws if the visitor returns two fields with the same
        /// name.
        /// </summary>
        protected Dictionary<string, string> GetSpecfiedFieldsValue(IBLDocument doc, 
            List<string> fieldNameLst)
        {
            Dictionary<string, string> fieldValue = new Dictionary<string, string>();

            if (doc == null)
            {
                return fieldValue;
            }
            List<IField> radioElements = new List<IField>();
            // The visitor walks the whole document tree and collects fields whose names are in the
            // list. Its field list is taken before the visitor is disposed.
            using (FindSpecifiedFieldsVisitor visitor = new FindSpecifiedFieldsVisitor(fieldNameLst))
            {
                doc.Root.Accept(visitor);
                radioElements = visitor.BLFields;
            }

            foreach (var item in radioElements)
            {
                fieldValue.Add(item.Name, item.GetFieldValueInvariantCulture());
            }

            return fieldValue;
        }

        /// <summary>
        /// Runs the special FPS identifier through GetAvailableOptionForModel, so FPS tags with no
        /// flashcode entry are still returned, using the tag as the ID.
        /// </summary>
        public List<HOption> GetFPSOptions()
        {
            var entry = new MVOEntry()
            {
                Productfamily=ProductFamily.ASTRO25,
                Version = null,
                ModelNumber = "SupportedFPSOptions",
                Region = RegionName.Global
            };
            return GetAvailableOptionForModel(entry);
        }

        /// <summary>
        /// Maps each field name to the lowest secure-partition version that has it, and returns the
        /// names available at the given version. Every key must be unique, or Add throws on every
        /// call.
        /// </summary>
        public List<String> GetFPSFieldsName(MVOEntry mvoEntry, BLVersion SecurityPartitionVersion)
        {
            #region hard code
            Dictionary<String, BLVersion> dictFieldNameVersion = new Dictionary<string, BLVersion>();
            //FPS Version
            dictFieldNameVersion.Add("RadInfoFrequencyRangesExtendedUHFR1Capable_A41443", new BLVersion("08.00.00"));
            dictFieldNameVersion.Add("RadInfoLabtoolPrimaryBands_A23987", new BLVersion("01.00.00"));
            dictFieldNameVersion.Add("RadInfoLabtoolSecondaryBands_A23988", new BLVersion("01.00.00"));
            dictFieldNameVersion.Add("RadInfoLabtoolQA00571UHFRange1_A42594", new BLVersion("14.00.00"));
            dictFieldNameVersion.Add("RadWideLabtoolEmergencyRevertCapable_A41918", new BLVersion("09.01.00"));

            dictFieldNameVersion.Add("ManDownPersonalityConfigurableCapable_42082", new BLVersion("11.00.00"));
            dictFieldNameVersion.Add("ToneEmergencyConfigurableCapable_42083", new BLVersion("11.00.00"));

            dictFieldNameVersion.Add("RadWideLabtoolAudibleBeaconRoutingCapable_A41974", new BLVersion("09.01.00"));

            dictFieldNameVersion.Add("EmergencyHotAuxMicConfigurability_A42301", new BLVersion("11.01.00"));
            dictFieldNameVersion.Add("TPSCapable_A42312", new BLVersion("11.01.00"));
            dictFieldNameVersion.Add("CnvWideLabtoolExpandedMDCID_A41790", new BLVersion("10.00.00"));
            dictFieldNameVersion.Add("RadInfoGeneralRegionalGovernance_A36710", new BLVersion("09.01.00"));
            dictFieldNameVersion.Add("RadWideLabtoolMaritimeRadioSoftware_A42191", new BLVersion("10.01.00"));
            dictFieldNameVersion.Add("RadWideLabtoolMFKEmergencyAccess_A42216", new BLVersion("10.01.00"));
            dictFieldNameVersion.Add("RadWideLabtoolSuppressEmergencyCallCapability_A42143", new BLVersion("10.01.00"));
            //SS version
            dictFieldNameVersion.Add("RadWideLabtoolUltraLowPowerSoldierMacCapable_A41710", new BLVersion("08.02.00"));
            dictFieldNameVersion.Add("RadWideLabtoolSirenAndLightsKeypadEnable_A41413", new BLVersion("08.00.00"));
            //default
            dictFieldNameVersion.Add("RadInfoLabtoolProductModelIdentifier_A37178", new BLVersion("10.00.00"));
            dictFieldNameVersion.Add("RadInfoGeneralModelNumber_A8539", new BLVersion("01.00.00"));
            //new field for R7.13
            dictFieldNameVersion.Add("PASSAlarmFilterCapable_A42387", new BLVersion("13.00.00"));
            dictFieldNameVersion.Add("RadWideLabtoolAPXDualKnobs_A42537", new BLVersion("13.00.00"));
            dictFieldNameVersion.Add("RadWideLabtoolAudioEnhancement_A42736", new BLVersion("13.01.00"));
            dictFieldNameVersion.Add("RadWideLabtoolDynamicZoneScanCapability_42749", new BLVersion("14.00.00"));
            dictFieldNameVersion.Add("RadioWideDVRSTrunkingStatusCapability_A42772", new BLVersion("14.00.00"));

            //new field for R7.14
            dictFieldNameVersion.Add("RadWideLabtoolPAAlertCapability_A42944", new BLVersion("15.00.00"));
            dictFieldNameVersion.Add("RadWideLabtoolConsolidatedActionEnhancement_A43036", new BLVersion("15.00.00"));
            dictFieldNameVersion.Add("RadWideLabtoolUserSelectablePLEnhancement_43031", new BLVersion("15.00.00"));
            dictFieldNameVersion.Add("RadWideLabtoolActiveMicForBTPTTCapable_43053", new BLVersion("15.00.00"));
            dictFieldNameVersion.Add("RadWideLabtoolLimitedISSIDVRSOperationCapable_43045", new BLVersion("15.00.00"));

            dictFieldNameVersion.Add("RadWideLabtoolEnhancedARS_A43084", new BLVersion("15.00.00"));
            dictFieldNameVersion.Add("RadWideLabtoolAPXSingletoneCapable_43080", new BLVersion("15.00.00"));

            dictFieldNameVersion.Add("RadWideLabtoolEmergencyCallOnlywithHotMicCapable_A43162", new BLVersion("16.00.00"));

            dictFieldNameVersion.Add("RadioWideMOSCADACE3000Capability_A42772", new BLVersion("14.00.00"));

            dictFieldNameVersion.Add("RadWideLabtoolAPX6000P25Radio_A42121", new BLVersion("10.00.00"));
            //new field for R7.16
            dictFieldNameVersion.Add("RadioWideLabtoolZoneCloneCapable_43238", new BLVersion("16.00.00"));
            dictFieldNameVersion.Add("RadWideLabtoolDisableEncryption_43371", new BLVersion("16.01.00"));
            //new field for R7.17
            dictFieldNameVersion.Add("RadWideLabtoolIntelligentPriorityScanCapable_43411", new BLVersion("17.00.00"));
            dictFieldNameVersion.Add("RadioWideLabtoolEmergencyCallTermination_43348", new BLVersion("17.00.00"));
            dictFieldNameVersion.Add("RadioWideLabtoolDisableWindNoiseReductionLevelForAccessories_43548", new BLVersion("17.00.00"));

            //new field for R7.18
            dictFieldNameVersion.Add("RadInfoFrequencyRangesExtendRange762Capable_A43555", new BLVersion("18.00.00"));
            // Comparison uses BLVersion's operators. For example, version 11.00.00 keeps the names
            // gated at 08.00.00 and 11.00.00 and drops those gated at 11.01.00 and above.
            return new List<string>(from item in dictFieldNameVersion
                             where (item.Value==null||SecurityPartitionVersion >= item.Value)
                             select (item.Key));
            #endregion
        }

        /// <summary>
        /// FPSOptionsUtility derives on/off states from the field values. Only options that are on
        /// become HOptions, and those carry just the tag, with no OptionID.
        /// </summary>
        public List<HOption> GetFPSEnabledOptions(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue)

        {
            List<HOption> resultHOptions = new List<HOption>();
            FPSOptionsUtility utility = new FPSOptionsUtility(fpsFieldsValue);
            foreach (var fpsOptionState in utility.FPSOptionState)
            {
                if (fpsOptionState.Value)
                {
                    resultHOptions.Add(new HOption() 
                    {
                        OptionTag=fpsOptionState.Key
                    });
                }
            }
            return resultHOptions;
        }

        /// <summary>
        /// The latest version is picked by comparing the value strings, not BLVersion objects. For
        /// zero-padded forms, "10.00.00" still sorts above "09.01.00". With no supported versions,
        /// Max yields null and the ToString call below throws.
        /// </summary>
        public HashSet<string> GetAvailableOptionForSupportedVersion(ProductFamily productFamily)
        {
            //get the latest version
            string latestVersion = GetSupportedVersions(productFamily)
                .Select(t => t.value)
                .Max();
            return ModelTieringEngineFactory.GetInstance(new MVOEntry()
            {
                Productfamily=productFamily,
                Version=new BLVersion(latestVersion.ToString()),
                Options=new List<HOption>(),
                Region=RegionName.Global
            })
                  .GetAvailableOptionForSupportedVersion();

        }


        /// <summary>
        /// Fills the entry from three places in the document: the model record, the options record,
        /// and the current radio's extended fields. A section whose record set is absent or empty
        /// leaves those entry values unassigned.
        /// </summary>
        public MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc)
        {
            ASTROMVOEntry mvoEntry = new ASTROMVOEntry();
            //get productfamily and version and others
            mvoEntry.Productfamily = doc.ProductLine;
            mvoEntry.Version = doc.CPVersion;
            
            //get model number and product identifier from doc
            IRecSet recordSet = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel");
            if (recordSet != null && recordSet.TotalNum > 0)
            {
                // Both fields must exist with these types. Otherwise the as cast gives null and
                // reading Value throws.
                IStrField modelNumberField = recordSet[0].GetField("RadInfoGeneralModelNumber_A8539") as IStrField;
                mvoEntry.ModelNumber = modelNumberField.Value;
                IIntegerField productIdField = recordSet[0].GetField("RadInfoLabtoolProductModelIdentifier_A37178") as IIntegerField;

                UtilityMack utilityMack = new UtilityMack();
                // The identifier stored is the value read back from UtilityMack.ProductModelId,
                // not the raw integer text.
                utilityMack.ProductModelId = productIdField.Value.ToString(CultureInfo.InvariantCulture);

                mvoEntry.ProductIdentifier = utilityMack.ProductModelId;
            }
            //get flashcode
            recordSet = doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions");
            if (recordSet != null && recordSet.TotalNum > 0)
            {
                IStrField fcField =  recordSet[0].GetField("RadInfoFLASHportFLASHcode_A8132") as IStrField;
                mvoEntry.FlashCode = fcField.Value;
            }
            //get hOption
            if (doc.CurRadio != null)
            {
                // The secure-partition version here decides which FPS field names are read. Only
                // options the FPS rules mark as enabled end up in Options.
                IRecSet extendedFields = doc.CurRadio.GetChild("ExtendedFields") as IRecSet;

                if (extendedFields.TotalNum > 0)
                {
                    IStrField partitionVersionField = extendedFields[0].GetField("RadInfoLabtoolSecurePartitionVersionNumber_A9076") as IStrField;
                    Dictionary<String,String> fpsFieldValue=GetSpecfiedFieldsValue(doc, GetFPSFieldsName(null, new BLVersion(partitionVersionField.Value)));
               
                    mvoEntry.Options = GetFPSEnabledOptions(null, fpsFieldValue);
                }
                

            }

            return mvoEntry;
        }

        /// <summary>
        /// Returns the same dictionary instance it was given, unchanged.
        /// </summary>
        public Dictionary<string, string> ConvertFPSFieldsToGUIValue(MVOEntry mvoEntry, Dictionary<string, string> fpsFieldsValue)
        {
            return fpsFieldsValue;
        }
        #endregion
        #region helper
        /// <summary>
        /// DefaultVersion on a bound means that side is open, and both bounds are inclusive. For
        /// example, start default with end 10.00.00 accepts 09.01.00, and start 08.00.00 with end
        /// 10.00.00 rejects 11.00.00. When both bounds are default, every version is accepted.
        /// </summary>
        protected bool CheckVerionInRange(BLVersion version, BLVersion startVer, BLVersion endVer)
        {
            if (startVer.version == BLVersion.DefaultVersion
                && endVer.version!= BLVersion.DefaultVersion
                && version <= endVer
                )
            {
                return true;
            }
            if (startVer.version != BLVersion.DefaultVersion
                 && endVer.version == BLVersion.DefaultVersion
                 && version >= startVer
                )
            {
                return true;
            }
            if (startVer.version == BLVersion.DefaultVersion
                && endVer.version == BLVersion.DefaultVersion)
            { 
                return true;
            }
            if (startVer.version != BLVersion.DefaultVersion
                && endVer.version != BLVersion.DefaultVersion
                && version >= startVer
                && version <= endVer)
            {
                return true;
            }
            return false;
        }
        #endregion


    }
}
