/*
 * Compares the radio options a codeplug configuration uses with the options the radio purchased
 * and the options its model and version support, and returns one status entry per option.
 * RadioOptionCheck drives the main path. It merges the model's default options into the purchased
 * list, then runs in turn the special-case rules, the not-supported lookup, the voice conflict
 * rule, the normal used-versus-purchased comparison and the purchased-but-unused pass. Each later
 * step skips feature IDs that an earlier step already reported. The special-case and voice steps
 * edit the caller's configuration list in place, so the order of these calls decides which options
 * reach the later steps. The other public methods compute minimum options per record, build
 * mismatch messages through a flash code table that each call creates and disposes, deserialize
 * option sets, copy mismatch options into a model entry and list a document's PCIs.
 */
#region Using Directives

using System;
using System.Linq;
using BL.Utility;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Constructor.Interface;
using BL.Constructor.Service;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System.Collections.Generic;
using BL.Constructor.ModelTiering;
using BL.Constructor.ModelTiering.Factory;
using Pritatro.CommonCPS.Server.EntityModel;

#endregion

namespace ASTRO.ModelTiering.Special
{
    /// <summary>
    /// Keeps no state of its own between calls; every call builds its own tables and lists, though
    /// some methods change the lists or entries passed to them.
    /// </summary>
    public class OptionMismatchCheck : IOptionMismatch
    {
        /// <summary>
        /// this is to calculate minimum option set for one single record
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        public System.Collections.Generic.Dictionary<BL.Core.Interface.IRecord, Pritatro.CommonCPS.Server.EntityModel.OptionsCollection> EvalutationMinimumOptionPerRecord(IList<IRecord> records)
        {
            // A null or empty list returns null rather than an empty dictionary, whereas
            // GetMessageForMismatchedOptions returns an empty list for empty input.
            if (records == null || records.Count == 0)
            {
                return null;
            }

            Dictionary<IRecord, Pritatro.CommonCPS.Server.EntityModel.OptionsCollection> resultCol = new Dictionary<IRecord, Pritatro.CommonCPS.Server.EntityModel.OptionsCollection>();
            // Declared outside the try so the finally block can dispose a table whose InitTable or
            // a later step threw; if the constructor itself throws, table stays null and nothing
            // is disposed.
            FlashcodeTable table = null;
            try
            {
                // The table is always built for this one fixed product family, whatever records
                // are passed; GetMessageForMismatchedOptions takes the family from the document
                // instead.
                table = new FlashcodeTable(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTRO);
                table.InitTable(string.Empty);
                // One calculator over one table serves every record, so the table is loaded once
                // per call rather than once per record.
                MinimumOptionCalculator calculator = new MinimumOptionCalculator(table);
                foreach (IRecord record in records)
                {
                    Pritatro.CommonCPS.Server.EntityModel.OptionsCollection result = calculator.GetUsedOptionsPerRecord(record);
                    // Dictionary.Add throws ArgumentException if the list holds the same record
                    // twice under the dictionary's key equality; the finally block still disposes
                    // the table.
                    resultCol.Add(record, result);
                }

                return resultCol;
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged; the table is still disposed by the finally
                // block.
                throw;
            }
            finally
            {
                if (table != null)
                {
                    table.Dispose();
                }
            }
        }

        /// <summary>
        /// this is to generate option mismatch message for one whole codeplug
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="mismatchedOptionIds"></param>
        /// <returns></returns>
        public List<String> GetMessageForMismatchedOptions(IBLDocument doc, List<ASTRO_OptionIDs> mismatchedOptionIds)
        {
            // Null or empty option IDs return an empty list before doc is touched; otherwise a
            // null doc throws NullReferenceException when ProductLine is read.
            if ((mismatchedOptionIds == null) || (mismatchedOptionIds.Count == 0))
            {
                return new List<string>();
            }
            FlashcodeTable table = null;
            try
            {
                table = new FlashcodeTable(doc.ProductLine);
                table.InitTable(string.Empty);
                MinimumOptionCalculator calculator = new MinimumOptionCalculator(table);

                // Accept hands the visitor the document root. Msg is read inside the using block,
                // before the visitor is disposed, and the table is disposed only afterwards in
                // finally.
                using (GenerateMessageForMismatchedOptionsVisitor visitor = new GenerateMessageForMismatchedOptionsVisitor(mismatchedOptionIds, calculator))
                {
                    doc.Root.Accept(visitor);
                    return visitor.Msg;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (table != null)
                {
                    table.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes the option set straight from its XML text through OptionsCollection.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.OptionsCollection GetOptionsCollection(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily, string serializedOptions)
        {
            return Pritatro.CommonCPS.Server.EntityModel.OptionsCollection.DeserializeFromXML(serializedOptions);
        }

        #region Get mismatched options list based on configuration options and radio purchased options.
        /// <summary>
        /// For two purpose:
        /// 1. used for clone feature.
        /// 2. used by RDT which does not use HPD. 
        /// </summary>
        /// <param name="arg">Configuration options, radio purchased options, model number and codeplug version.</param>
        /// <returns></returns>
        public List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> RadioOptionCheck(OptionMismatchCheckArg arg)
        {
            // Empty strings are rejected as well as nulls. A null arg throws
            // NullReferenceException on this line before the check can report anything.
            if (string.IsNullOrEmpty(arg.CodeplugVersion) || string.IsNullOrEmpty(arg.ModelNumber) || arg.RadioPurchaseOptionCollection == null)
            {
                throw new Exception("Invalid parameters");
            }

            // #153780.
            var radioPurchaseOptionList = arg.RadioPurchaseOptionCollection.OptionsList.Select(option => option.OptionID.OptionInt).ToList();

            // A copy, so model defaults can be added without changing radioPurchaseOptionList,
            // which the final not-used step still needs without defaults.
            List<int> radioPurchaseOptionListWithDefaultOptions = new List<int>(radioPurchaseOptionList);
            List<int> modelDefaultOptions = MackinawHoptionCompatibility.GetASTRODefaultOptions(arg.ModelNumber);
            // Each model default that was not purchased is appended once; for example purchased
            // {5, 9} with defaults {9, 12} gives {5, 9, 12}.
            foreach (int defaultOption in modelDefaultOptions)
            {
                if (!radioPurchaseOptionList.Contains(defaultOption))
                {
                    radioPurchaseOptionListWithDefaultOptions.Add(defaultOption);
                }
            }

            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> allOptionCheckResult = new List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet>();
            // Model numbers starting with an upper-case H count as portable; the compare is
            // ordinal, so a lower-case h does not. This flag switches between the portable and
            // non-portable special cases.
            bool isPortable = arg.ModelNumber.StartsWith("H", System.StringComparison.Ordinal);
            // Runs first because it adds purchased band options to the configuration list, and
            // removes some IDs from it, before the following steps read that list.
            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> allowCloneSpecialCaseResult = AllowCloneSpecialCases(arg.ConfigurationOptionList, radioPurchaseOptionListWithDefaultOptions, arg.ModelNumber, isPortable);

            // after AllowCloneSpecialCases(), arg.ConfigurationOptionList is modified. 
            IEnumerable<int> currentOptionList = allOptionCheckResult.Select(option => option.FeatureID);
            // The Select above is deferred, so it reads allOptionCheckResult when AddRange
            // enumerates this filter, not when currentOptionList is declared.
            allOptionCheckResult.AddRange(allowCloneSpecialCaseResult.Where(option => !currentOptionList.Contains(option.FeatureID)));

            // Reads the configuration list after the special cases edited it. An ID removed there,
            // such as SmartZone or AnalogAnnounceType, is never reported as not supported, and the
            // added band options are checked against the model.
            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> notSupportedOptions =
                GetNotSupportedConfigurationOptionsByRadioModelVersion(arg.ModelNumber, arg.CodeplugVersion, arg.ProductFamily, arg.ConfigurationOptionList);

            // Passes the not-supported entries through the voice-conflict step, which may drop one
            // of them, and adds whatever that step returns.
            allOptionCheckResult.AddRange(AdditionalOptionCheck(arg.ConfigurationOptionList, radioPurchaseOptionListWithDefaultOptions, notSupportedOptions));

            // Every remaining configuration ID not yet in the results is marked available or
            // mismatched against the purchased list that includes defaults.
            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> normalOptionCheckResult = CalculateConfigurationOptionStatus(arg.ConfigurationOptionList, radioPurchaseOptionListWithDefaultOptions, allOptionCheckResult);
            allOptionCheckResult.AddRange(normalOptionCheckResult);
            // Drops every entry for a model default option. Example: default 12, not purchased but
            // used by the configuration, is marked available by CalculateConfigurationOptionStatus
            // because defaults were merged in, and is then removed here, as is any not-supported
            // entry for 12.
            allOptionCheckResult = allOptionCheckResult.Where(option => !modelDefaultOptions.Contains(option.FeatureID)).ToList();
            // The purchased list without defaults is used here, so a model default that the radio
            // never bought is not reported as not used. A bought default that the configuration
            // uses is left out as well, since its entry was dropped above.
            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> additionalResult = AddRadioPurchasedButConfigurationNotUsedOption(
                                                                                                radioPurchaseOptionList.Where(option => !(modelDefaultOptions.Contains(option) && arg.ConfigurationOptionList.Contains(option))).ToList(),
                                                                                                allOptionCheckResult);
            // Not-used entries come last, so the caller gets special-case, then voice and
            // not-supported, then normal, then not-used entries in that order.
            allOptionCheckResult.AddRange(additionalResult);

            return allOptionCheckResult;
        }

        #region Add radio purchased options into option check result list.
        /// <summary>
        /// Each purchased ID with no entry in the results yet becomes a visible NOT_USED entry. The
        /// result IDs are captured once before the loop, so a purchased ID listed twice yields two
        /// entries.
        /// </summary>
        private List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> AddRadioPurchasedButConfigurationNotUsedOption(
                                                                                List<int> radioPurchaseOptionList, List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> optionCheckResult)
        {
            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> additionalOptionResult = new List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet>();
            List<int> currentOptionCheckResult = optionCheckResult.Select(feature => feature.FeatureID).ToList();
            foreach (int radioPurchaseOptionId in radioPurchaseOptionList)
            {
                if (!currentOptionCheckResult.Contains(radioPurchaseOptionId))
                {
                    Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet optionForAdd = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                    optionForAdd.Visible = true;
                    optionForAdd.FeatureID = radioPurchaseOptionId;
                    // Casting an int that is not a defined enum member still succeeds; ToString
                    // then yields the number's digits instead of a member name.
                    optionForAdd.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)radioPurchaseOptionId).ToString();
                    optionForAdd.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_NOT_USED;
                    additionalOptionResult.Add(optionForAdd);
                }
            }

            return additionalOptionResult;
        }
        #endregion

        #region Get configuration options which is not supported by radio model and version.
        /// <summary>
        /// Builds a model-and-version entry with the region fixed to NAR, asks the factory for that
        /// model's available options, and returns a NOT_SUPPORTED entry for each configuration ID
        /// outside that set.
        /// </summary>
        private List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> GetNotSupportedConfigurationOptionsByRadioModelVersion(string modelNumber,
                                                                                                                                            string cpVersion,
                                                                                                                                            Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily,
                                                                                                                                            List<int> configurationOptionsList)
        {
            // The codeplug version text is wrapped in a BLVersion for the MVOEntry lookup below.
            var rankedVersion = new Pritatro.CommonCPS.Server.EntityModel.BLVersion(cpVersion);
            var availableOptions = new Pritatro.CommonCPS.Server.EntityModel.OptionsCollection();
            var mvoEntry = new Pritatro.CommonCPS.Server.EntityModel.MVOEntry()
            {
                Productfamily = productFamily,
                Version = rankedVersion,
                ModelNumber = modelNumber,
                Region = Pritatro.CommonCPS.Server.CommonDBConstants.RegionName.NAR
            };

            // productFamily.Convert() selects the factory instance whose
            // GetAvailableOptionForModel answers for this entry.
            List<Pritatro.CommonCPS.Server.EntityModel.HOption> capabilities = BL.Constructor.ModelTiering.Factory.SelectMVOFactory.CreateInstance(productFamily.Convert()).GetAvailableOptionForModel(mvoEntry);

            foreach (var item in capabilities)
            {
                // #122513
                OptionIDDefinition optionIdDefinition = new ASTRO_OptionIDDefinition(item.OptionID);
                // Each capability is wrapped as an option item so the collection can be queried by
                // ID through ContainOptionID below.
                OptionDesItem optionItem = new OptionDesItem(item.OptionTag, optionIdDefinition, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTRO);
                optionItem.Visible = true;
                availableOptions.OptionsList.Add(optionItem);
            }
            // Deferred query: it runs once for Count() and again for the foreach, each time
            // testing every configuration ID against the available set.
            var notSupportedOptionList = configurationOptionsList.Where(optionId => !availableOptions.ContainOptionID(optionId));
            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> notSupported = new List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet>();
            // The early return gives an empty list, never null, so the caller can pass it on
            // without a null check.
            if (notSupportedOptionList.Count() == 0)
            {
                return notSupported;
            }

            foreach (int option in notSupportedOptionList)
            {
                Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet newOption = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                newOption.Visible = true;
                newOption.FeatureID = option;
                newOption.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)option).ToString();
                newOption.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_NOT_SUPPORTED;
                notSupported.Add(newOption);
            }

            return notSupported;
        }
        #endregion

        #region Calculate configuration option status.
        /// <summary>
        /// Configuration IDs already reported by an earlier step are skipped. Each other ID becomes
        /// AVAILABLE if the purchased list holds it, otherwise MISMATCH with the FLASHcode mismatch
        /// message. featureIds is taken before the loop, so a configuration ID present twice yields
        /// two entries.
        /// </summary>
        private List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> CalculateConfigurationOptionStatus(List<int> configurationOptionList, List<int> radioPurchaseOptionList, List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> allowCloneOptionList)
        {
            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> radioOptionCheckResult = new List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet>();
            List<int> featureIds = allowCloneOptionList.Select(feature => feature.FeatureID).ToList();
            foreach (int configurationOptionId in configurationOptionList)
            {
                if (!featureIds.Contains(configurationOptionId))
                {
                    // The purchased list here includes model defaults, so a used default counts as
                    // found even when it was not bought; RadioOptionCheck then removes that entry.
                    bool notFound = !radioPurchaseOptionList.Contains(configurationOptionId);
                    Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet optionForAdd = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                    optionForAdd.Visible = true;
                    optionForAdd.FeatureID = configurationOptionId;
                    optionForAdd.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)configurationOptionId).ToString();
                    optionForAdd.Status = notFound ? Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_MISMATCH : Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_AVAILABLE;
                    if (notFound)
                    {
                        optionForAdd.ErrorMessage = RFResourceRepository.RFResources.Failure_due_to_mismatch_of_Codeplug_Used_FLASHcode_and_Radio_FLASHcode;
                    }

                    radioOptionCheckResult.Add(optionForAdd);
                }
            }

            return radioOptionCheckResult;
        }
        #endregion

        #region Some options are applied to CP for some specified scenario, we need to add these options into CP option checking process.
        /// <summary>
        /// Handles options whose status cannot come from a plain used-versus-purchased comparison.
        /// It returns entries for them and also edits configurationOptionList in place, adding
        /// purchased band options and removing SmartZone or AnalogAnnounceType in the cases below,
        /// so that later steps neither report these again nor miss them.
        /// </summary>
        private List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> AllowCloneSpecialCases(List<int> configurationOptionList, List<int> radioPurchaseOptionList, string targetModelNumber,
                                                                                                  bool isPortable)
        {
            // Must run before the checks below, since they test configurationOptionList after the
            // band options are added.
            AddBandRelatedOption2ConfigurationOptions(configurationOptionList, radioPurchaseOptionList);

            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> allowCloneSpecialCaseOptions = new List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet>();
            // Portable models only: a purchased IvMLP or IvGPS is reported available whether or
            // not the configuration uses it. Because its ID is then in the results, the not-used
            // step does not list it.
            if (isPortable)
            {
                // #48157
                if (radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.IvMLP))
                {
                    Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                    feature.Visible = true;
                    feature.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.IvMLP;
                    feature.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)feature.FeatureID).ToString();
                    feature.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_AVAILABLE;
                    allowCloneSpecialCaseOptions.Add(feature);
                }

                // #48157
                if (radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.IvGPS))
                {
                    Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                    feature.Visible = true;
                    feature.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.IvGPS;
                    feature.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)feature.FeatureID).ToString();
                    feature.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_AVAILABLE;
                    allowCloneSpecialCaseOptions.Add(feature);
                }
            }

            #region paging option allowclone
            // Applies to every model: purchased FleetMapping and DTMF are likewise reported
            // available, which keeps them out of both the normal check and the not-used list.
            if (radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.FleetMapping))
            {
                Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                feature.Visible = true;
                feature.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.FleetMapping;
                feature.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)feature.FeatureID).ToString();
                feature.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_AVAILABLE;
                allowCloneSpecialCaseOptions.Add(feature);
            }

            if (radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.DTMF))
            {
                Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                feature.Visible = true;
                feature.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.DTMF;
                feature.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)feature.FeatureID).ToString();
                feature.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_AVAILABLE;
                allowCloneSpecialCaseOptions.Add(feature);
            }
            #endregion

            #region Remote Monitor (Motorcycle) Clone Check
            // Non-portable models only: a configuration using RemoteMonitorMS that the radio did
            // not buy yields a MISMATCH entry carrying the motorcycle clone message instead of the
            // generic mismatch text.
            if (!isPortable)
            {
                bool configurationUsesRemoteMonitor = configurationOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.RemoteMonitorMS);
                bool purchasedRemoteMonitor = radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.RemoteMonitorMS);
                if (configurationUsesRemoteMonitor && (!purchasedRemoteMonitor)) // This combination results in fail 
                {
                    Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                    feature.Visible = true;
                    feature.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.RemoteMonitorMS;
                    feature.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)feature.FeatureID).ToString();
                    feature.Status = configurationUsesRemoteMonitor ? Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_MISMATCH : Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_NOT_PURCHASED;
                    feature.ErrorMessage = RFResourceRepository.RFResources.Unable_to_clone_from_a_Motorcycle_radio; 
                    allowCloneSpecialCaseOptions.Add(feature);
                }
            }

            #endregion

            #region Remote Desktop Clone Check
            // These four flags are read once, before any removal, so the SmartZone removals inside
            // the branches below do not change them.
            bool purchasedSmartZone = radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.SmartZone);
            bool purchasedRemoteDesktop = radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.RemoteMonitorMSDesktop);

            bool configurationUsesSmartZone = configurationOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.SmartZone);
            bool configurationUsesRemoteDesktop = configurationOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.RemoteMonitorMSDesktop);

            // Neither remote desktop monitoring nor SmartZone was purchased. Remote desktop in the
            // configuration is a mismatch. SmartZone used beside it is removed from the
            // configuration so the clone failure is not reported a second time by the normal
            // check; SmartZone used alone is left to the normal check.
            if (!purchasedRemoteDesktop && !purchasedSmartZone)
            {
                if (configurationUsesRemoteDesktop)
                {
                    Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                    feature.Visible = true;
                    feature.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.RemoteMonitorMSDesktop;
                    feature.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)feature.FeatureID).ToString();
                    feature.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_MISMATCH;
                    feature.ErrorMessage = RFResourceRepository.RFResources.Unable_to_clone_from_a_trunking; 
                    allowCloneSpecialCaseOptions.Add(feature);
                }

                if (configurationUsesSmartZone && configurationUsesRemoteDesktop)
                {
                    configurationOptionList.Remove((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.SmartZone);
                }
            }
            else
            {
                // Reached when at least one of the two was purchased. Remote desktop used with
                // only SmartZone bought is a mismatch with the trunking clone message. If remote
                // desktop was bought too, no entry is made here and the normal check decides.
                if (configurationUsesRemoteDesktop && purchasedSmartZone && !purchasedRemoteDesktop)
                {
                    Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                    feature.Visible = true;
                    feature.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.RemoteMonitorMSDesktop;
                    feature.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)feature.FeatureID).ToString();
                    feature.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_MISMATCH;
                    feature.ErrorMessage = RFResourceRepository.RFResources.Unable_to_clone_from_a_trunking; 
                    allowCloneSpecialCaseOptions.Add(feature);
                }

                // SmartZone in the configuration with remote desktop purchased reports remote
                // desktop available and removes SmartZone from the configuration. Example:
                // purchased {RemoteMonitorMSDesktop} and configuration {SmartZone} give one
                // AVAILABLE remote desktop entry and no SmartZone entry.
                if (configurationUsesSmartZone && purchasedRemoteDesktop)
                {
                    Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                    feature.Visible = true;
                    feature.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.RemoteMonitorMSDesktop;
                    feature.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)feature.FeatureID).ToString();
                    feature.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_AVAILABLE;
                    feature.ErrorMessage = string.Empty; 
                    allowCloneSpecialCaseOptions.Add(feature);

                    configurationOptionList.Remove((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.SmartZone); 
                }
            }

            #endregion

            #region 122339
            // A configuration using Optimized800MHzSubBand on a radio that bought
            // SimulcastCapability gets a COMPATIBLE entry, so the normal check does not mark the
            // sub-band option mismatched when it was not purchased itself.
            if (configurationOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.Optimized800MHzSubBand)
                && radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.SimulcastCapability))
            {
                Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                feature.Visible = true;
                feature.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.Optimized800MHzSubBand;
                feature.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)feature.FeatureID).ToString();
                feature.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_COMPATIBLE;
                feature.ErrorMessage = string.Empty;
                allowCloneSpecialCaseOptions.Add(feature);
            }
            #endregion

            // For models starting with H59, AnalogAnnounceType is dropped from the configuration,
            // so it is reported neither as not supported nor as mismatched. List.Remove removes
            // only its first occurrence.
            if (targetModelNumber.StartsWith("H59", StringComparison.Ordinal) && configurationOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.AnalogAnnounceType))
            {
                configurationOptionList.Remove((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.AnalogAnnounceType);
            }

            return allowCloneSpecialCaseOptions;
        }
        #endregion

        #region Some options had conflict, we need to process it specially.
        /// <summary>
        /// Resolves a configuration that uses both PritatroVoice and OpenVoice by keeping a single
        /// voice option, then passes through the not-supported entries except the voice option it
        /// removed.
        /// </summary>
        private List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> AdditionalOptionCheck(List<int> configurationOptionList, List<int> radioPurchaseOptionList,
                                                                                                    List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> notSupportedOptions)
        {
            List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> additionalOptionCheck = new List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet>();
            // Records IDs removed from the configuration here; the not-supported list was computed
            // before this removal, so these IDs must be filtered out of it below.
            List<int> handledOptionIds = new List<int>();
            /***
            * 8600 & 9600 cannot exit in the same radio, mockingbird only require 8600 in codeplug.
            * $26523    
            * */
            if (configurationOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.PritatroVoice) &&
                configurationOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.OpenVoice))
            {
                Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet newOption = new Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet();
                newOption.Visible = true;
                newOption.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_AVAILABLE;
                newOption.ErrorMessage = string.Empty;
                // Priority order: a purchased PritatroVoice wins, then a purchased OpenVoice. The
                // winner is kept as AVAILABLE and the other is removed from the configuration.
                if (radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.PritatroVoice))
                {
                    newOption.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.PritatroVoice;
                    newOption.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)newOption.FeatureID).ToString();
                    configurationOptionList.Remove((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.OpenVoice);
                    handledOptionIds.Add((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.OpenVoice);
                }
                else if (radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.OpenVoice))
                {
                    newOption.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.OpenVoice;
                    newOption.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)newOption.FeatureID).ToString();
                    configurationOptionList.Remove((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.PritatroVoice);
                    handledOptionIds.Add((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.PritatroVoice);
                }
                else
                {
                    // #51990.
                    newOption.FeatureID = (int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.OpenVoice;
                    newOption.FeatureName = ((Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs)newOption.FeatureID).ToString();
                    // With neither voice option purchased, OpenVoice is kept and reported as
                    // MISMATCH and PritatroVoice is removed, so the pair yields one failure
                    // instead of two.
                    newOption.Status = Pritatro.CommonCPS.Server.CommonDBConstants.RadioFeatureStatus.RFSS_MISMATCH;
                    newOption.ErrorMessage = RFResourceRepository.RFResources.Failure_due_to_mismatch_of_Codeplug_Used_FLASHcode_and_Radio_FLASHcode;
                    configurationOptionList.Remove((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.PritatroVoice);
                    handledOptionIds.Add((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.PritatroVoice);
                }

                // The kept voice ID is now in the results, so CalculateConfigurationOptionStatus
                // skips it and does not add a second entry.
                additionalOptionCheck.Add(newOption);
            }

            // Not-supported entries pass through unchanged unless the voice rule above removed
            // that option. For example, if both voices are unsupported and PritatroVoice is
            // purchased, only the AVAILABLE PritatroVoice entry and a NOT_SUPPORTED PritatroVoice
            // entry remain.
            foreach (Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet feature in notSupportedOptions)
            {
                if (!handledOptionIds.Contains(feature.FeatureID))
                {
                    additionalOptionCheck.Add(feature);
                }
            }

            return additionalOptionCheck;
        }
        #endregion

        #region AddBandRelatedOption2ConfigurationOptions
        /// <summary>
        /// Purchased band options are copied into the configuration list, so they are checked as
        /// used options rather than reported as purchased but not used. An option that the
        /// configuration list already holds is not added again.
        /// </summary>
        private static void AddBandRelatedOption2ConfigurationOptions(List<int> configurationOptionList, List<int> radioPurchaseOptionList)
        {
            // Purchased IDs found in this table are always copied into the configuration.
            int[] BandSoftwareVersionOptions = new int[] { 
            11, 15, 16, 17, 18, 19, 14, 11, 12, 13, 20, 14, 34, 72, 1001, 1003, 1004, 1002, 1005
        };

            // IDs in this table are copied only when the radio also bought Analogcapability.
            int[] BandSelected7XXanalogOptions = new int[] { 
            21, 23, 24, 22, 28, 26, 25, 29, 27 };

            // IDs in this table are always copied, like those in the first table.
            int[] BandSelectedVoiceAndBackupOptions = new int[] { 
            71, 55, 64, 6, 32, 33, 46, 39, 41, 63, 58
        };

            foreach (int radioPurchaseOptionId in radioPurchaseOptionList)
            {
                // IDs the configuration already uses are skipped. Added IDs join
                // configurationOptionList at once, so a purchased ID listed twice is added only
                // once.
                if (configurationOptionList.Contains(radioPurchaseOptionId))
                {
                    continue;
                }
                if (Array.IndexOf(BandSoftwareVersionOptions, radioPurchaseOptionId) > -1)
                {
                    configurationOptionList.Add(radioPurchaseOptionId);
                }
                else if (Array.IndexOf(BandSelected7XXanalogOptions, radioPurchaseOptionId) > -1)
                {
                    if (radioPurchaseOptionList.Contains((int)Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs.Analogcapability))
                    {
                        // $27977.
                        configurationOptionList.Add(radioPurchaseOptionId);
                    }
                }
                else if (Array.IndexOf(BandSelectedVoiceAndBackupOptions, radioPurchaseOptionId) > -1)
                {
                    configurationOptionList.Add(radioPurchaseOptionId);
                }
            }
        }
        #endregion

        #region Add certain options into mvo entry.
        /// <summary>
        /// Looks up the capability list for the configuration's original model number. It copies
        /// into mvoEntry_WiPCI.Options each capability whose OptionID text equals the enum name of
        /// a mismatch option's FeatureID. config must be an APXConfiguration: for any other type
        /// the as-cast gives null and reading OriginalModelNumber throws NullReferenceException.
        /// </summary>
        public void AddMismatchOptionsToMVOEntry(Pritatro.CommonCPS.Server.EntityModel.Configuration config, List<Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet> mismatchOptions, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily productFamily,
            Pritatro.CommonCPS.Server.EntityModel.MVOEntry mvoEntry_WiPCI)
        {
            Pritatro.CommonCPS.Server.CommonDBConstants.PACType pacType = productFamily.Convert();
            string modelNumber = (config as Pritatro.CommonCPS.Server.EntityModel.APXConfiguration).OriginalModelNumber;
            // This lookup entry sets only model number and family, while the not-supported check
            // also passes version and region.
            List<Pritatro.CommonCPS.Server.EntityModel.HOption> capabilities = BL.Constructor.Service.MVOHandlerFactory.Instance(pacType).GetAvailableFeatureList(
                new Pritatro.CommonCPS.Server.EntityModel.MVOEntry()
                {
                    ModelNumber = modelNumber,
                    Productfamily = productFamily
                });
            foreach (Pritatro.CommonCPS.Server.EntityModel.RadioFeatureSet mismatchOption in mismatchOptions)
            {
                Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs option;
                // FeatureID is written as invariant decimal text and parsed back into the enum,
                // whose ToString is compared with each capability's OptionID below.
                if (!Enum.TryParse(mismatchOption.FeatureID.ToString(System.Globalization.CultureInfo.InvariantCulture), out option))
                {
                    continue;
                }
                // Find returns the first capability whose OptionID matches, or null when the model
                // lists none.
                Pritatro.CommonCPS.Server.EntityModel.HOption featureForAdd = capabilities.Find(o => o.OptionID == option.ToString());
                if (featureForAdd != null)
                {
                    // Entries are appended without checking whether Options already holds them.
                    mvoEntry_WiPCI.Options.Add(featureForAdd);
                }
            }
        }
        #endregion
        #endregion

        #region Get Selected PCIs

        /// <summary>
        /// Enumerates the document's PCIs through PCIMack with HideCondition; GetVisiblePCIs
        /// differs only in passing ClearCondition.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.HOption[] GetUsedPCIs(IBLDocument doc)
        {
            return ASTRO.RadioFeatures.Utility.PCIMack.EnumPCIs(doc, ASTRO.RadioFeatures.Utility.PCIMack.Condition.HideCondition);
        }

        public Pritatro.CommonCPS.Server.EntityModel.HOption[] GetVisiblePCIs(IBLDocument doc)
        {
            return ASTRO.RadioFeatures.Utility.PCIMack.EnumPCIs(doc, ASTRO.RadioFeatures.Utility.PCIMack.Condition.ClearCondition);
        }
        #endregion
    }
}
