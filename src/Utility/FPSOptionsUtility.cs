/*
 * Turns a flat map of radio field names to text values into a list of option codes, each paired
 * with an on/off state, for client use. The FPSOptionState getter runs a fixed sequence of
 * per-option calculators over the shared dictionary. Each calculator returns a code with its
 * state, or an empty code when a field it needs is absent, and AddOneFPSOptionState drops those
 * empty results. Most calculators treat a field as on only when its text equals bool.TrueString
 * exactly. A few combine several fields, such as model number, product model identifier, band
 * selections or regional governance. Nothing is cached: every read of the property re-reads the
 * dictionary and builds a new list.
 */
using System;
using System.Collections.Generic;
using BL.Utility;
using EntityModel.RM;
using ASTRO.Utility;

namespace ASTRO.ModelTiering.Special.Utility
{
    /// <summary>
    /// The only state is the dictionary passed to the constructor. One instance can therefore be
    /// read any number of times, and each read reflects the dictionary's contents at that moment.
    /// </summary>
    public class FPSOptionsUtility
    {
        /// <summary>
        /// Keys are the TableField strings of the LOV types and values are their text. The
        /// constructor stores the caller's dictionary reference, so changes the caller makes later
        /// show up in the next FPSOptionState read. A null dictionary is accepted by the
        /// constructor, but the first ContainsKey call in a calculator then throws.
        /// </summary>
        Dictionary<string, string> FPSFieldsValueDic;

        /// <summary>
        /// Shared signature for every calculator, so the getter can pass them as method groups. A
        /// result whose Key is null or empty means the option does not apply and is left out of the
        /// list.
        /// </summary>
        delegate KeyValuePair<string, bool> FPSOptionStateCalculate();

        public FPSOptionsUtility(Dictionary<string, string> fpsFieldsValue)
        {
            FPSFieldsValueDic = fpsFieldsValue;
        }

        /// <summary>
        /// Get Some FPS Options state information for client api use.
        /// </summary>
        public List<KeyValuePair<string, bool>> FPSOptionState
        {
            get
            {
                // Entries are appended in the order of the calls below, so clients see the codes
                // in this fixed order, minus any calculator whose input fields were missing.
                List<KeyValuePair<string, bool>> res = new List<KeyValuePair<string, bool>>();

                AddOneFPSOptionState(res, AddExtendedUHFOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddEmergencyRevertOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddManDownPerCfgCapOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddToneEmerCfgCapOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddEmergencyBeaconRoutingOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddMaritimeRadioSoftwareOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddBasicControlHeadOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddHotMicOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddBeaconForMobileOptionWhenOpenAndFlashPort);
                // Unlike its neighbours, AddRTTEOption is driven by the regional governance field
                // rather than a Boolean flag.
                AddOneFPSOptionState(res, AddRTTEOption);
                AddOneFPSOptionState(res, AddMDCExpandedIDOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddDisableEmergencyCallIndicationsCapableOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, H553);
                // GA00806 and SirenLightsKeyPad read the same siren-and-lights keypad field. When
                // that field is present, both codes are added with the same state; when it is
                // absent, neither is added.
                AddOneFPSOptionState(res, GA00806);
                AddOneFPSOptionState(res, SirenLightsKeyPad);
                AddOneFPSOptionState(res, International);
                AddOneFPSOptionState(res, AddPASSAlarmFilterCapableOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddTwoKnobCFGOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddAudioEnhancementOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddMOSCADACE3600CapableWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, Add6000P25OptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddDynamicZoneScanOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddDVRSTrkStatusOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddPersonnelAccountabilityOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddConsolidatedActionsEnhancementOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddUserSelectablePLEnhancementOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddActiveMicForBluetoothPTTCapableOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddLimitedISSIDVRSOperationCapableOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddAPXSingletoneCapableWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddEnhancedARSWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddEmergencyCallOnlywithHotMicCapableWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddZoneCloneCapableWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddEmergencyCallTerminationOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddDisableEncryptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddIntelligentPriorityScanCapableOptionWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddDisableWindNoiseReductionLevelForAccessoriesWhenOpenAndFlashPort);
                AddOneFPSOptionState(res, AddExtendRange700MhzRangeOpenAndFlashPort); 
                return res;
            }
        }

        /// <summary>
        /// Invokes one calculator and appends its pair unless the Key is null or empty. A pair with
        /// a real code and a false state is still appended, so the list tells "field present but
        /// off" apart from "field absent".
        /// </summary>
        private void AddOneFPSOptionState(List<KeyValuePair<string, bool>> res,
            FPSOptionStateCalculate function)
        {
            KeyValuePair<string, bool> newState = function();
            if(!string.IsNullOrEmpty(newState.Key))
            {
                res.Add(newState);
            }
        }

        private bool IsFreon(string modelNumber)
        {
            // Cache.IsFreonModel decides which band rule AddExtendedUHFOptionWhenOpenAndFlashPort
            // uses for this model number.
            return Cache.IsFreonModel(modelNumber);
        }

        /// <summary>
        /// Produces QA03055, which is true only when the extended UHF range 1 field reads exactly
        /// "True" and the radio's bands lie in UHF range 1. The model number chooses how band
        /// membership is judged: Freon models use one Boolean range field, while other models need
        /// both the primary and the secondary band selections to match. A missing field on the
        /// chosen path returns an empty key, so no QA03055 entry is emitted even when the extended
        /// flag itself is present.
        /// </summary>
        private KeyValuePair<string, bool> AddExtendedUHFOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadInfoFrequencyRangesExtendedUHFR1Capable_A41443.Info.TableField;
            // The model number must exist before branching because it picks the band rule. The
            // extended flag is checked here as well, so a radio without it never gets a QA03055
            // entry.
            if (!FPSFieldsValueDic.ContainsKey(key)
                    || !FPSFieldsValueDic.ContainsKey(LOV_RadInfoGeneralModelNumber_A8539.Info.TableField))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }
            // This is read before the model branch, but it only affects the result after both
            // branches have set inRange.
            string value = FPSFieldsValueDic[key];
            bool inRange = false;
            if (IsFreon(FPSFieldsValueDic[LOV_RadInfoGeneralModelNumber_A8539.Info.TableField]))
            {
                if (!FPSFieldsValueDic.ContainsKey(LOV_RadInfoLabtoolQA00571UHFRange1_A42594.Info.TableField))
                {
                    return new KeyValuePair<string, bool>(string.Empty, false);
                }
                // For Freon models, the radio is in range only if the QA00571 range 1 field is
                // exactly "True". Text such as "true" or "1" counts as out of range because the
                // comparison is ordinal string equality.
                inRange = FPSFieldsValueDic[LOV_RadInfoLabtoolQA00571UHFRange1_A42594.Info.TableField] == bool.TrueString;
            }
            else
            {
                if (!FPSFieldsValueDic.ContainsKey(LOV_RadInfoLabtoolPrimaryBands_A23987.Info.TableField)
                    || !FPSFieldsValueDic.ContainsKey(LOV_RadInfoLabtoolSecondaryBands_A23988.Info.TableField))
                {
                    return new KeyValuePair<string, bool>(string.Empty, false);
                }
                var priBands = FPSFieldsValueDic[LOV_RadInfoLabtoolPrimaryBands_A23987.Info.TableField];
                var secBands = FPSFieldsValueDic[LOV_RadInfoLabtoolSecondaryBands_A23988.Info.TableField];
                // Each band may be stored either as the LOV entry's numeric Value in text form or
                // as its Key name, so both forms are accepted. The primary band must be one of the
                // two listed primary entries and the secondary band one of the two listed
                // secondary entries. For example, a matching primary band with any other secondary
                // band gives inRange false.
                inRange = (priBands == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00342UHFR1HP.Value.ToString()
                           || priBands == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00342UHFR1HP.Key
                           || priBands == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00571UHFRANGE1.Value.ToString()
                           || priBands == ASTRO.RadioFeatures.Consts.RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00571UHFRANGE1.Key)
                          && (secBands == ASTRO.RadioFeatures.Consts.RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00344UHFR1HP.Value.ToString()
                              || secBands == ASTRO.RadioFeatures.Consts.RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00344UHFR1HP.Key
                              || secBands == ASTRO.RadioFeatures.Consts.RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00575UHFRANGE1.Value.ToString()
                              || secBands == ASTRO.RadioFeatures.Consts.RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00575UHFRANGE1.Key);
            }
            // Both conditions must hold. For example, value "True" with inRange false yields
            // ("QA03055", false), which is still added to the list.
            if (value == bool.TrueString &                    
                inRange)
            {
                return new KeyValuePair<string, bool>("QA03055", true);
            }
            else
            {
                return new KeyValuePair<string, bool>("QA03055", false);    
            }
        }

        /// <summary>
        /// Shows the pattern most calculators below follow. An absent field gives an empty key.
        /// Otherwise the result is EMG_RVT, with true only for the exact, case-sensitive text
        /// "True" (bool.TrueString); "true", "TRUE", "1" and an empty string all give false.
        /// </summary>
        private KeyValuePair<string, bool> AddEmergencyRevertOptionWhenOpenAndFlashPort()
        {
             string key = LOV_RadWideLabtoolEmergencyRevertCapable_A41918.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }
            if (FPSFieldsValueDic[key] == bool.TrueString)
            {
                return new KeyValuePair<string,bool>("EMG_RVT", true);
            }
            return new KeyValuePair<string,bool>("EMG_RVT", false);
        }

        /// <summary>
        /// Reports MAN_DOWN_EMER_PRF_CFG from the man-down personality configurable field. The
        /// state is on only for the exact text "True", and the option is omitted when the field is
        /// missing.
        /// </summary>
        private KeyValuePair<string, bool> AddManDownPerCfgCapOptionWhenOpenAndFlashPort()
        {
            string key = LOV_ManDownPersonalityConfigurableCapable_42082.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }
            if (FPSFieldsValueDic[key] == bool.TrueString)
            {
                return new KeyValuePair<string, bool>("MAN_DOWN_EMER_PRF_CFG", true);
            }
            return new KeyValuePair<string, bool>("MAN_DOWN_EMER_PRF_CFG", false);
        }

        /// <summary>
        /// Reports EMER_TONE_CFG from the tone emergency configurable field, using the same exact
        /// "True" test and the same omission rule for a missing field.
        /// </summary>
        private KeyValuePair<string, bool> AddToneEmerCfgCapOptionWhenOpenAndFlashPort()
        {
            string key = LOV_ToneEmergencyConfigurableCapable_42083.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }
            if (FPSFieldsValueDic[key] == bool.TrueString)
            {
                return new KeyValuePair<string,bool>("EMER_TONE_CFG", true);
            }
            return new KeyValuePair<string,bool>("EMER_TONE_CFG", false);
        }

        /// <summary>
        /// Reports EMG_BEACON_ROUTING from the audible beacon routing field. The ternary yields the
        /// same code on both sides, so only the state depends on the text.
        /// </summary>
        private KeyValuePair<string, bool> AddEmergencyBeaconRoutingOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolAudibleBeaconRoutingCapable_A41974.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }
           
            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string,bool>("EMG_BEACON_ROUTING", true) : new KeyValuePair<string,bool>("EMG_BEACON_ROUTING", false);

        }

        /// <summary>
        /// Reports GA01033 from the maritime radio software field. The state is true only for the
        /// exact text "True".
        /// </summary>
        private KeyValuePair<string, bool> AddMaritimeRadioSoftwareOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolMaritimeRadioSoftware_A42191.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("GA01033", true) : new KeyValuePair<string, bool>("GA01033", false);

        }

        /// <summary>
        /// The BASIC_CONTROL_HEAD state is read from the MFK emergency access field. It is true
        /// only for the exact text "True".
        /// </summary>
        private KeyValuePair<string, bool> AddBasicControlHeadOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolMFKEmergencyAccess_A42216.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("BASIC_CONTROL_HEAD", true) : new KeyValuePair<string, bool>("BASIC_CONTROL_HEAD", false);
        }

        /// <summary>
        /// Reports HOT_MIC from the emergency hot aux mic configurability field. Any text other
        /// than exactly "True" gives false.
        /// </summary>
        private KeyValuePair<string, bool> AddHotMicOptionWhenOpenAndFlashPort()
        {
            string key = LOV_EmergencyHotAuxMicConfigurability_A42301.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("HOT_MIC", true) : new KeyValuePair<string, bool>("HOT_MIC", false);
        }

        /// <summary>
        /// The AUDIBLE_EMERGENCY_BEACON_FOR_MOBILE state is read from the TPS capable field, with
        /// the exact "True" test.
        /// </summary>
        private KeyValuePair<string, bool> AddBeaconForMobileOptionWhenOpenAndFlashPort()
        {
            string key = LOV_TPSCapable_A42312.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("AUDIBLE_EMERGENCY_BEACON_FOR_MOBILE", true) : new KeyValuePair<string, bool>("AUDIBLE_EMERGENCY_BEACON_FOR_MOBILE", false);
        }

        /// <summary>
        /// Reports AUDIO_ENH from the audio enhancement field. The option is omitted when the field
        /// is missing.
        /// </summary>
        private KeyValuePair<string, bool> AddAudioEnhancementOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolAudioEnhancement_A42736.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("AUDIO_ENH", true) : new KeyValuePair<string, bool>("AUDIO_ENH", false);
        }

        /// <summary>
        /// Reports the personnel accountability alert code from the PA alert capability field, with
        /// the exact "True" test.
        /// </summary>
        private KeyValuePair<string, bool> AddPersonnelAccountabilityOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolPAAlertCapability_A42944.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_PERSONNEL_ACCOUNTABILITY_ALERT_CAPABILITY", true) : new KeyValuePair<string, bool>("STRING_PCI_PERSONNEL_ACCOUNTABILITY_ALERT_CAPABILITY", false);


        }

        /// <summary>
        /// Reports the consolidated actions enhancement code. The state is true only for the exact
        /// text "True".
        /// </summary>
        private KeyValuePair<string, bool> AddConsolidatedActionsEnhancementOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolConsolidatedActionEnhancement_A43036.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_CONSOLIDATED_ACTIONS_ENHANCEMENT", true) : new KeyValuePair<string, bool>("STRING_PCI_CONSOLIDATED_ACTIONS_ENHANCEMENT", false);


        }

        /// <summary>
        /// Reports the user-selectable PL enhancement code from its capability field, with the same
        /// missing-field and exact "True" rules.
        /// </summary>
        private KeyValuePair<string, bool> AddUserSelectablePLEnhancementOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolUserSelectablePLEnhancement_43031.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_USER_SELECTABLE_PL_ENHANCEMENT", true) : new KeyValuePair<string, bool>("STRING_PCI_USER_SELECTABLE_PL_ENHANCEMENT", false);


        }

        /// <summary>
        /// Reports the enhanced ARS code. Any value other than exactly "True", including an empty
        /// string, gives false.
        /// </summary>
        private KeyValuePair<string, bool> AddEnhancedARSWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolEnhancedARS_A43084.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_ENHANCED_ARS", true) : new KeyValuePair<string, bool>("STRING_PCI_ENHANCED_ARS", false);
        }

        /// <summary>
        /// Reports the zone clone capable code from the zone clone capable field, with the exact
        /// "True" test.
        /// </summary>
        private KeyValuePair<string, bool> AddZoneCloneCapableWhenOpenAndFlashPort()
        {
            string key = LOV_RadioWideLabtoolZoneCloneCapable_43238.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_ZONE_CLONE_CAPABLE", true) : new KeyValuePair<string, bool>("STRING_PCI_ZONE_CLONE_CAPABLE", false);
        }

        /// <summary>
        /// Reports the code for emergency call only with hot mic. The option is omitted when its
        /// field is missing.
        /// </summary>
        private KeyValuePair<string, bool> AddEmergencyCallOnlywithHotMicCapableWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolEmergencyCallOnlywithHotMicCapable_A43162.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_EMERGENCY_CALL_ONLY_WITH_HOT_MIC_CAPABLE", true) : new KeyValuePair<string, bool>("STRING_PCI_EMERGENCY_CALL_ONLY_WITH_HOT_MIC_CAPABLE", false);
        }

        /// <summary>
        /// Reports the APX singletone capable code, with the exact "True" test.
        /// </summary>
        private KeyValuePair<string, bool> AddAPXSingletoneCapableWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolAPXSingletoneCapable_43080.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_APX_SINGLETONE_CAPABLE", true) : new KeyValuePair<string, bool>("STRING_PCI_APX_SINGLETONE_CAPABLE", false);
        }

        /// <summary>
        /// Reports STRING_PCI_ACTIVE_MIC_FOR_PTT from the active mic for Bluetooth PTT capable
        /// field.
        /// </summary>
        private KeyValuePair<string, bool> AddActiveMicForBluetoothPTTCapableOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolActiveMicForBTPTTCapable_43053.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_ACTIVE_MIC_FOR_PTT", true) : new KeyValuePair<string, bool>("STRING_PCI_ACTIVE_MIC_FOR_PTT", false);
        }

        /// <summary>
        /// Reports the limited ISSI DVRS operation capable code, with the exact "True" test.
        /// </summary>
        private KeyValuePair<string, bool> AddLimitedISSIDVRSOperationCapableOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolLimitedISSIDVRSOperationCapable_43045.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_LIMITED_ISSI_DVRS_OPERATION_CAPABLE", true) : new KeyValuePair<string, bool>("STRING_PCI_LIMITED_ISSI_DVRS_OPERATION_CAPABLE", false);
        }

        /// <summary>
        /// Reports QA03701 from the APX 6000 P25 radio field. The state is true only for the exact
        /// text "True".
        /// </summary>
        private KeyValuePair<string, bool> Add6000P25OptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolAPX6000P25Radio_A42121.Info.TableField;
            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }
            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("QA03701", true) : new KeyValuePair<string, bool>("QA03701", false);
        }

        private KeyValuePair<string, bool> AddFPS20_25WPWRDOWNOPTION()
        {
            string key = LOV_RadInfoGeneralRegionalGovernance_A36710.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            string value = FPSFieldsValueDic[key];

            if (value == ASTRO.RadioFeatures.Consts.RadInfoGeneralRegionalGovernance_A36710_Lov.ID_ACMA.Value.ToString()
                    || value == ASTRO.RadioFeatures.Consts.RadInfoGeneralRegionalGovernance_A36710_Lov.ID_ACMA.Key)
            {
                return new KeyValuePair<string, bool>("W280", true);
            }

            if (value == ASTRO.RadioFeatures.Consts.RadInfoGeneralRegionalGovernance_A36710_Lov.ID_RTTECOMPLIANT.Value.ToString()
                    || value == ASTRO.RadioFeatures.Consts.RadInfoGeneralRegionalGovernance_A36710_Lov.ID_RTTECOMPLIANT.Key)
            {
                return new KeyValuePair<string, bool>("QA00680", true);
            }

            return new KeyValuePair<string, bool>(string.Empty, false);

        }

        /// <summary>
        /// The STRING_PCI_MOSCAD3000_ENHANCE state is read from the MOSCAD ACE3000 capability
        /// field, with the exact "True" test.
        /// </summary>
        private KeyValuePair<string, bool> AddMOSCADACE3600CapableWhenOpenAndFlashPort()
        {
            string key = LOV_RadioWideMOSCADACE3000Capability_A42772.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_MOSCAD3000_ENHANCE", true) : new KeyValuePair<string, bool>("STRING_PCI_MOSCAD3000_ENHANCE", false);
        }

        /// <summary>
        /// H17 is on only when regional governance matches the RTTE compliant entry, compared
        /// against both its numeric Value as text and its Key name. Any other governance value,
        /// including an empty string, yields ("H17", false) rather than being dropped.
        /// </summary>
        private KeyValuePair<string, bool> AddRTTEOption()
        {
            string key = LOV_RadInfoGeneralRegionalGovernance_A36710.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            string value = FPSFieldsValueDic[key];

            if (value == ASTRO.RadioFeatures.Consts.RadInfoGeneralRegionalGovernance_A36710_Lov.ID_RTTECOMPLIANT.Value.ToString()
                    || value == ASTRO.RadioFeatures.Consts.RadInfoGeneralRegionalGovernance_A36710_Lov.ID_RTTECOMPLIANT.Key)
            {
                return new KeyValuePair<string, bool>("H17", true);
            }

            return new KeyValuePair<string, bool>("H17", false);
        }

        /// <summary>
        /// Reports the expanded MDC ID code from the conventional expanded MDC ID field, with the
        /// exact "True" test.
        /// </summary>
        private KeyValuePair<string, bool> AddMDCExpandedIDOptionWhenOpenAndFlashPort()
        {
            string key = LOV_CnvWideLabtoolExpandedMDCID_A41790.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("SOURCE_PCI_EXPANDED_MDC_E_F", true) : new KeyValuePair<string, bool>("SOURCE_PCI_EXPANDED_MDC_E_F", false);
        }

        /// <summary>
        /// Reports the code for the disable emergency call indications capability, read from the
        /// suppress emergency call capability field.
        /// </summary>
        private KeyValuePair<string, bool> AddDisableEmergencyCallIndicationsCapableOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolSuppressEmergencyCallCapability_A42143.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("SOURCE_PCI_DISABLE_EMERGENCY_CALL_INDICATIONS_CAPABLE", true) : new KeyValuePair<string, bool>("SOURCE_PCI_DISABLE_EMERGENCY_CALL_INDICATIONS_CAPABLE", false);
        }

        /// <summary>
        /// Reports H553 from the ultra low power soldier capability field. The state is true only
        /// for the exact text "True".
        /// </summary>
        private KeyValuePair<string, bool> H553()
        {
            string key = LOV_RadWideLabtoolUltraLowPowerSoldierMacCapable_A41710.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("H553", true) : new KeyValuePair<string, bool>("H553", false);
        }

        /// <summary>
        /// Decides INTERNATIONAL from the product model identifier and the model number, and both
        /// must be present. The PMI text is parsed to an int, and only the values 32, 9 and 10 can
        /// make the result true. Any other parsed value leaves isInternational false, and the code
        /// is still emitted with a false state.
        /// </summary>
        private KeyValuePair<string, bool> International()
        {
            var pmiKey = LOV_RadInfoLabtoolProductModelIdentifier_A37178.Info.TableField;
            var modelKey = LOV_RadInfoGeneralModelNumber_A8539.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(pmiKey)
                || !FPSFieldsValueDic.ContainsKey(modelKey))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            var pmiText = FPSFieldsValueDic[pmiKey];
            var model = FPSFieldsValueDic[modelKey];
            var pmi = pmiText.TryParseEx<int>();
            bool isInternational = false;
            // PMI 32 needs a model starting with "H92", excluding the two listed models. For
            // example, PMI "32" with model "H92ABC" gives true, while model "H92WCF9PW6AN" or a
            // model such as "H97ABC" gives false. This StartsWith call uses the culture-sensitive
            // overload.
            if (pmi == 32
                && model.StartsWith("H92")
                && model != "H92WCF9PW6AN"
                && model != "H92WCH9PW7AN")
            {
                isInternational = true;
            }
            else if (pmi == 9 || pmi == 10)
            {
                // For PMI 9 or 10, every model is international except "H97TGD9PW1AN" and models
                // starting with "M30" under ordinal comparison. For example, PMI "10" with model
                // "M30XYZ" gives false, while model "H97ABC" gives true.
                if (model != "H97TGD9PW1AN"
                    && !model.StartsWith("M30", StringComparison.Ordinal))
                {
                    isInternational = true;
                }
            }

            return isInternational ? new KeyValuePair<string, bool>("INTERNATIONAL", true) : new KeyValuePair<string, bool>("INTERNATIONAL", false);
        }

        /// <summary>
        /// Emits GA00806 from the siren-and-lights keypad enable field, with the exact "True" test.
        /// </summary>
        private KeyValuePair<string, bool> GA00806()
        {
            string key = LOV_RadWideLabtoolSirenAndLightsKeypadEnable_A41413.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("GA00806", true) : new KeyValuePair<string, bool>("GA00806", false);
        }

        /// <summary>
        /// Emits SIREN_LIGHTS_KEYPAD from the same field as GA00806, so the two states always
        /// agree.
        /// </summary>
        private KeyValuePair<string, bool> SirenLightsKeyPad()
        {
            string key = LOV_RadWideLabtoolSirenAndLightsKeypadEnable_A41413.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("SIREN_LIGHTS_KEYPAD", true) : new KeyValuePair<string, bool>("SIREN_LIGHTS_KEYPAD", false);
        }

        /// <summary>
        /// Reports the PASS alarm filter capable code. The option is omitted when the field is
        /// missing.
        /// </summary>
        private KeyValuePair<string, bool> AddPASSAlarmFilterCapableOptionWhenOpenAndFlashPort()
        {
            string key = LOV_PASSAlarmFilterCapable_A42387.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("SOURCE_PCI_PASS_ALARM_FILTER_CAPABLE", true) : new KeyValuePair<string, bool>("SOURCE_PCI_PASS_ALARM_FILTER_CAPABLE", false);
        }

        /// <summary>
        /// Reports QA04865 from the APX dual knobs field, with the exact "True" test.
        /// </summary>
        private KeyValuePair<string, bool> AddTwoKnobCFGOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolAPXDualKnobs_A42537.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("QA04865", true) : new KeyValuePair<string, bool>("QA04865", false);
        }

        /// <summary>
        /// Unlike the other calculators, this one uses bool.TryParse, which ignores case and
        /// surrounding whitespace. So "true" and " True " give true here, while text such as "yes"
        /// or "1" fails to parse and leaves the state false. A missing field still gives an empty
        /// key.
        /// </summary>
        private KeyValuePair<string, bool> AddDisableEncryptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolDisableEncryption_43371.Info.TableField;
            string value = string.Empty;
            if (!FPSFieldsValueDic.TryGetValue(key, out value))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }
            bool disableEncryption = false;
            bool.TryParse(value, out disableEncryption);
            return new KeyValuePair<string, bool>("QA05751", disableEncryption);
        }

        /// <summary>
        /// Reports the dynamic zone scan code. The state is true only for the exact text "True".
        /// </summary>
        private KeyValuePair<string, bool> AddDynamicZoneScanOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolDynamicZoneScanCapability_42749.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_DYN_ZONE_SCAN", true) : new KeyValuePair<string, bool>("STRING_PCI_DYN_ZONE_SCAN", false);
        }

        /// <summary>
        /// Reports the DVRS trunking status code from the DVRS trunking status capability field,
        /// with the exact "True" test.
        /// </summary>
        private KeyValuePair<string, bool> AddDVRSTrkStatusOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadioWideDVRSTrunkingStatusCapability_A42772.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return FPSFieldsValueDic[key] == bool.TrueString ? new KeyValuePair<string, bool>("STRING_PCI_DVRS_TRK_STATUS", true) : new KeyValuePair<string, bool>("STRING_PCI_DVRS_TRK_STATUS", false);
        }

        /// <summary>
        /// Reports the emergency call termination code. The state is passed directly as the
        /// comparison result instead of through a ternary, but the exact "True" rule is the same.
        /// </summary>
        private KeyValuePair<string, bool> AddEmergencyCallTerminationOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadioWideLabtoolEmergencyCallTermination_43348.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return new KeyValuePair<string, bool>("STRING_PCI_EMERGENCY_CALL_TERMINATION",
                                                                 FPSFieldsValueDic[key] == bool.TrueString);
        }

        /// <summary>
        /// Reports the intelligent priority scan capable code, with the same missing-field and
        /// exact "True" rules.
        /// </summary>
        private KeyValuePair<string, bool> AddIntelligentPriorityScanCapableOptionWhenOpenAndFlashPort()
        {
            string key = LOV_RadWideLabtoolIntelligentPriorityScanCapable_43411.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return new KeyValuePair<string, bool>("STRING_PCI_INTELLIGENT_PRIORITY_SCAN_CAPABLE", FPSFieldsValueDic[key] == bool.TrueString);
        }

        /// <summary>
        /// Reports the code for disabling the wind noise reduction level for accessories. The state
        /// is true only for the exact text "True".
        /// </summary>
        private KeyValuePair<string, bool> AddDisableWindNoiseReductionLevelForAccessoriesWhenOpenAndFlashPort()
        {
            string key = LOV_RadioWideLabtoolDisableWindNoiseReductionLevelForAccessories_43548.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return new KeyValuePair<string, bool>("STRING_PCI_DISABLE_WIND_NOISE_REDUCTION_LEVEL_FOR_ACCESSORIES", FPSFieldsValueDic[key] == bool.TrueString);
        }

        /// <summary>
        /// Reports QA07468 from the extend range 762 capable field. An absent field omits the
        /// option, and any text other than exactly "True" gives false.
        /// </summary>
        private KeyValuePair<string, bool> AddExtendRange700MhzRangeOpenAndFlashPort()
        {
            string key = LOV_RadInfoFrequencyRangesExtendRange762Capable_A43555.Info.TableField;

            if (!FPSFieldsValueDic.ContainsKey(key))
            {
                return new KeyValuePair<string, bool>(string.Empty, false);
            }

            return new KeyValuePair<string, bool>("QA07468", FPSFieldsValueDic[key] == bool.TrueString);
        }
    }
}
