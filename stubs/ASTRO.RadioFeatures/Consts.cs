// Stand-in for the host program: the field names and value lists of the sibling module ASTRO.RadioFeatures.
// A constant is the codeplug field's name; ID_X of X_Lov is the list choice with key "ID_X" and its codeplug value.
using System.Collections.Generic;

namespace ASTRO.RadioFeatures
{
    public static class Consts
    {
        private static KeyValuePair<string, int> Choice(string key, int value)
        {
            return new KeyValuePair<string, int>(key, value);
        }

        public const string BtnGeneralConventionalFeature_A19544 = "BtnGeneralConventionalFeature_A19544";
        public const string BtnTrunkingPortableButtonFeature_A19546 = "BtnTrunkingPortableButtonFeature_A19546";
        public const string CntrlHeadO3ConventionalO3HHCHButtonFeature_A19650 = "CntrlHeadO3ConventionalO3HHCHButtonFeature_A19650";
        public const string CntrlHeadO3TrunkingO3HHCHButtonFeature_A19750 = "CntrlHeadO3TrunkingO3HHCHButtonFeature_A19750";
        public const string CntrlHeadO5SignalIndependentO5M5MXChiefCHButtonButtonFeature_A19754 = "CntrlHeadO5SignalIndependentO5M5MXChiefCHButtonButtonFeature_A19754";
        public const string CnvPerFeaturesAstroAlertingToneTable = "CnvPerFeaturesAstroAlertingToneTable";
        public const string CnvPerFeaturesMixedVoteScanEnable_A38723 = "CnvPerFeaturesMixedVoteScanEnable_A38723";
        public const string CnvPerFeaturesOTARadioAliasType_42784 = "CnvPerFeaturesOTARadioAliasType_42784";
        public const string CnvPerFeaturesTacticalRekeyEnable_A19309 = "CnvPerFeaturesTacticalRekeyEnable_A19309";
        public const string CnvPerOneTouchFeature_A19662 = "CnvPerOneTouchFeature_A19662";
        public const string CnvPerRxOptionsRxVoiceSignalType_A9044 = "CnvPerRxOptionsRxVoiceSignalType_A9044";
        public const string CnvSysDVRSPOP25Enable_A40126 = "CnvSysDVRSPOP25Enable_A40126";
        public const string CnvSysFeaturesExtendedDispatchEn_A37220 = "CnvSysFeaturesExtendedDispatchEn_A37220";
        public const string CnvSysFeaturesGroupTMSEable_42809 = "CnvSysFeaturesGroupTMSEable_42809";
        public const string CnvSysFeaturesPASelection_A42880 = "CnvSysFeaturesPASelection_A42880";
        public const string CnvSysGeneralDataProfileSelection_A13266 = "CnvSysGeneralDataProfileSelection_A13266";
        public const string CnvSysGeneralSystemType_A13262 = "CnvSysGeneralSystemType_A13262";
        public const string ConPerFeatureIncidentSignalingType_A41507 = "ConPerFeatureIncidentSignalingType_A41507";
        public const string DataProfLTEEnabled_A42075 = "DataProfLTEEnabled_A42075";
        public const string DataProfVPNSecClrStrp_A42120 = "DataProfVPNSecClrStrp_A42120";
        public const string DataWideWIFIEnable_42506 = "DataWideWIFIEnable_42506";
        public const string DispMenuConventionalSelectedMenuItems_A21736 = "DispMenuConventionalSelectedMenuItems_A21736";
        public const string DispMenuTrunkingSelectedMenuItems_A21735 = "DispMenuTrunkingSelectedMenuItems_A21735";
        public const string EmerWideManDownTrigger_A40001 = "EmerWideManDownTrigger_A40001";
        public const string McGeofenceEntryAction_42887 = "McGeofenceEntryAction_42887";
        public const string McGeofenceExitAction_42888 = "McGeofenceExitAction_42888";
        public const string RadErgoCfgKMConventionalKMButtonFeature_A19646 = "RadErgoCfgKMConventionalKMButtonFeature_A19646";
        public const string RadErgoCfgKMTrunkingKMButtonFeature_A19746 = "RadErgoCfgKMTrunkingKMButtonFeature_A19746";
        public const string RadErgoCfgRSMlConventionalFeature_A19640 = "RadErgoCfgRSMlConventionalFeature_A19640";
        public const string RadErgoCfgRSMlTrunkingFeature_A19742 = "RadErgoCfgRSMlTrunkingFeature_A19742";
        public const string RadErgoWideAdvancedZoneBankOperation_A37543 = "RadErgoWideAdvancedZoneBankOperation_A37543";
        public const string RadErgoWideDigitalVehicularRepeaterSystemDVRSHardwareEnable_A7911 = "RadErgoWideDigitalVehicularRepeaterSystemDVRSHardwareEnable_A7911";
        public const string RadInfoGeneralMotorcycleRadio_A8546 = "RadInfoGeneralMotorcycleRadio_A8546";
        public const string RadProfAudioSettingsCustomExtMicNoiseReductionEnable_A22294 = "RadProfAudioSettingsCustomExtMicNoiseReductionEnable_A22294";
        public const string RadProfAudioSettingsCustomIntMicNoiseReductionEnable_A22294 = "RadProfAudioSettingsCustomIntMicNoiseReductionEnable_A22294";
        public const string RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291 = "RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291";
        public const string RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292 = "RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292";
        public const string RadProfNVGEnable_A41615 = "RadProfNVGEnable_A41615";
        public const string RadWideAdvancedPreAmp_A8733 = "RadWideAdvancedPreAmp_A8733";
        public const string RadWideBluetoothBluetoothEnable_A37028 = "RadWideBluetoothBluetoothEnable_A37028";
        public const string RadWideDualRadioSelection_A42236 = "RadWideDualRadioSelection_A42236";
        public const string RadWideFeaturePreAmpUHF_A42962 = "RadWideFeaturePreAmpUHF_A42962";
        public const string RadWideFeaturePreAmpVHF_A42960 = "RadWideFeaturePreAmpVHF_A42960";
        public const string RadWideLocationLocationEnable_A8448 = "RadWideLocationLocationEnable_A8448";
        public const string RadWideLocationSystemManagedGeofence_43042 = "RadWideLocationSystemManagedGeofence_43042";
        public const string RadWideUserInformationAndPasswordsTacticalInhibitEnable_A34405 = "RadWideUserInformationAndPasswordsTacticalInhibitEnable_A34405";
        public const string ScanLstGeneralScanType_A9058 = "ScanLstGeneralScanType_A9058";
        public const string SecWideGeneralOTAREnable_A7966 = "SecWideGeneralOTAREnable_A7966";
        public const string SecWideGeneralSecureOperation_A9067 = "SecWideGeneralSecureOperation_A9067";
        public const string SecureWideADPAlgorithmEnable_43200 = "SecureWideADPAlgorithmEnable_43200";
        public const string SecureWideAESAlgorithmEnable_43201 = "SecureWideAESAlgorithmEnable_43201";
        public const string TrkPerFeaturesAstroAlertingToneTable = "TrkPerFeaturesAstroAlertingToneTable";
        public const string TrkPerFeaturesOTARadioAliasType_42854 = "TrkPerFeaturesOTARadioAliasType_42854";
        public const string TrkPerTalkgroupTxVoiceSignalType_A9575 = "TrkPerTalkgroupTxVoiceSignalType_A9575";
        public const string TrkSysASTRO25ChannelIDChannelType_A1390 = "TrkSysASTRO25ChannelIDChannelType_A1390";
        public const string TrkSysASTRO25ChannelIDIdentifierEnable_A8222 = "TrkSysASTRO25ChannelIDIdentifierEnable_A8222";
        public const string TrkSysFeaturesEnable_A7968 = "TrkSysFeaturesEnable_A7968";
        public const string TrkSysFeaturesGroupTMSEable_42804 = "TrkSysFeaturesGroupTMSEable_42804";
        public const string TrkSysFeaturesPASelection_A42882 = "TrkSysFeaturesPASelection_A42882";
        public const string TrkSysGeneralCoverageType_A7782 = "TrkSysGeneralCoverageType_A7782";
        public const string TrkSysGeneralDataProfileSelection_A19449 = "TrkSysGeneralDataProfileSelection_A19449";
        public const string TrkSysLabtoolEnable_A8669 = "TrkSysLabtoolEnable_A8669";
        public const string TrkSysOneTouchFeature_A8614 = "TrkSysOneTouchFeature_A8614";
        public const string ZnChanCfgFPPProtectionFPPEnable_A8142 = "ZnChanCfgFPPProtectionFPPEnable_A8142";
        public const string ZoneChannelAssignmentRSIMode_A41831 = "ZoneChannelAssignmentRSIMode_A41831";

        public static class BtnGeneralConventionalFeature_A19544_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ONETOUCH1 = Choice("ID_ONETOUCH1", 0);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH2 = Choice("ID_ONETOUCH2", 1);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH3 = Choice("ID_ONETOUCH3", 2);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH4 = Choice("ID_ONETOUCH4", 3);
        }

        public static class BtnTrunkingPortableButtonFeature_A19546_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ONETOUCH1 = Choice("ID_ONETOUCH1", 0);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH2 = Choice("ID_ONETOUCH2", 1);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH3 = Choice("ID_ONETOUCH3", 2);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH4 = Choice("ID_ONETOUCH4", 3);
        }

        public static class CntrlHeadO3ConventionalO3HHCHButtonFeature_A19650_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ONETOUCH1 = Choice("ID_ONETOUCH1", 0);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH2 = Choice("ID_ONETOUCH2", 1);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH3 = Choice("ID_ONETOUCH3", 2);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH4 = Choice("ID_ONETOUCH4", 3);
        }

        public static class CntrlHeadO3TrunkingO3HHCHButtonFeature_A19750_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ONETOUCH1 = Choice("ID_ONETOUCH1", 0);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH2 = Choice("ID_ONETOUCH2", 1);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH3 = Choice("ID_ONETOUCH3", 2);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH4 = Choice("ID_ONETOUCH4", 3);
        }

        public static class CntrlHeadO5SignalIndependentO5M5MXChiefCHButtonButtonFeature_A19754_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ONETOUCH1 = Choice("ID_ONETOUCH1", 0);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH2 = Choice("ID_ONETOUCH2", 1);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH3 = Choice("ID_ONETOUCH3", 2);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH4 = Choice("ID_ONETOUCH4", 3);
        }

        public static class CnvPerFeaturesOTARadioAliasType_42784_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
        }

        public static class CnvPerOneTouchFeature_A19662_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
        }

        public static class CnvPerRxOptionsRxVoiceSignalType_A9044_Lov
        {
            public static readonly KeyValuePair<string, int> ID_NONASTRO = Choice("ID_NONASTRO", 0);
        }

        public static class CnvSysFeaturesGroupTMSEable_42809_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
        }

        public static class CnvSysGeneralSystemType_A13262_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DVRS = Choice("ID_DVRS", 0);
        }

        public static class ConPerFeatureIncidentSignalingType_A41507_Lov
        {
            public static readonly KeyValuePair<string, int> ID_PERSONNELACCOUNTABILITY = Choice("ID_PERSONNELACCOUNTABILITY", 0);
        }

        public static class DataProfVPNSecClrStrp_A42120_Lov
        {
            public static readonly KeyValuePair<string, int> ID_SECURE = Choice("ID_SECURE", 0);
        }

        public static class DataWideExternalDataModemType_42843_Lov
        {
            public static readonly KeyValuePair<string, int> ID_PRITATROVML = Choice("ID_PRITATROVML", 0);
            public static readonly KeyValuePair<string, int> ID_SIERRAWIRELESSAIRLINK = Choice("ID_SIERRAWIRELESSAIRLINK", 1);
        }

        public static class DataWideExternalDataModemType_43362_Lov
        {
            public static readonly KeyValuePair<string, int> ID_VML = Choice("ID_VML", 0);
            public static readonly KeyValuePair<string, int> ID_SIERRA = Choice("ID_SIERRA", 1);
        }

        public static class DataWideModemConnectionType_43350_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
            public static readonly KeyValuePair<string, int> ID_WIRED = Choice("ID_WIRED", 1);
            public static readonly KeyValuePair<string, int> ID_WIRELESS = Choice("ID_WIRELESS", 2);
        }

        public static class DispMenuConventionalSelectedMenuItems_A21736_Lov
        {
            public static readonly KeyValuePair<string, int> ID_SIG1 = Choice("ID_SIG1", 0);
            public static readonly KeyValuePair<string, int> ID_SIG2 = Choice("ID_SIG2", 1);
            public static readonly KeyValuePair<string, int> ID_SIG3 = Choice("ID_SIG3", 2);
            public static readonly KeyValuePair<string, int> ID_SIG4DISP = Choice("ID_SIG4DISP", 3);
            public static readonly KeyValuePair<string, int> ID_TCH1 = Choice("ID_TCH1", 4);
            public static readonly KeyValuePair<string, int> ID_TCH2 = Choice("ID_TCH2", 5);
            public static readonly KeyValuePair<string, int> ID_TCH3 = Choice("ID_TCH3", 6);
            public static readonly KeyValuePair<string, int> ID_TCH4 = Choice("ID_TCH4", 7);
        }

        public static class DispMenuTrunkingSelectedMenuItems_A21735_Lov
        {
            public static readonly KeyValuePair<string, int> ID_SIG1 = Choice("ID_SIG1", 0);
            public static readonly KeyValuePair<string, int> ID_SIG2 = Choice("ID_SIG2", 1);
            public static readonly KeyValuePair<string, int> ID_SIG3 = Choice("ID_SIG3", 2);
            public static readonly KeyValuePair<string, int> ID_SIG4DISP = Choice("ID_SIG4DISP", 3);
            public static readonly KeyValuePair<string, int> ID_TCH1 = Choice("ID_TCH1", 4);
            public static readonly KeyValuePair<string, int> ID_TCH2 = Choice("ID_TCH2", 5);
            public static readonly KeyValuePair<string, int> ID_TCH3 = Choice("ID_TCH3", 6);
            public static readonly KeyValuePair<string, int> ID_TCH4 = Choice("ID_TCH4", 7);
        }

        public static class EmerWideManDownTrigger_A40001_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
        }

        public static class RadErgoCfgKMConventionalKMButtonFeature_A19646_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ONETOUCH1 = Choice("ID_ONETOUCH1", 0);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH2 = Choice("ID_ONETOUCH2", 1);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH3 = Choice("ID_ONETOUCH3", 2);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH4 = Choice("ID_ONETOUCH4", 3);
        }

        public static class RadErgoCfgKMTrunkingKMButtonFeature_A19746_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ONETOUCH1 = Choice("ID_ONETOUCH1", 0);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH2 = Choice("ID_ONETOUCH2", 1);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH3 = Choice("ID_ONETOUCH3", 2);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH4 = Choice("ID_ONETOUCH4", 3);
        }

        public static class RadErgoCfgRSMlConventionalFeature_A19640_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ONETOUCH1 = Choice("ID_ONETOUCH1", 0);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH2 = Choice("ID_ONETOUCH2", 1);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH3 = Choice("ID_ONETOUCH3", 2);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH4 = Choice("ID_ONETOUCH4", 3);
        }

        public static class RadErgoCfgRSMlTrunkingFeature_A19742_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ONETOUCH1 = Choice("ID_ONETOUCH1", 0);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH2 = Choice("ID_ONETOUCH2", 1);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH3 = Choice("ID_ONETOUCH3", 2);
            public static readonly KeyValuePair<string, int> ID_ONETOUCH4 = Choice("ID_ONETOUCH4", 3);
        }

        public static class RadErgoWideAdvancedZoneBankOperation_A37543_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ENHANCED = Choice("ID_ENHANCED", 0);
        }

        public static class RadInfoGeneralRegionalGovernance_A36710_Lov
        {
            public static readonly KeyValuePair<string, int> ID_ACMA = Choice("ID_ACMA", 0);
            public static readonly KeyValuePair<string, int> ID_RTTECOMPLIANT = Choice("ID_RTTECOMPLIANT", 1);
        }

        public static class RadInfoLabtoolPrimaryBands_A23987_Lov
        {
            public static readonly KeyValuePair<string, int> ID_GA00342UHFR1HP = Choice("ID_GA00342UHFR1HP", 5);
            public static readonly KeyValuePair<string, int> ID_QA00571UHFRANGE1 = Choice("ID_QA00571UHFRANGE1", 4);
        }

        public static class RadInfoLabtoolSecondaryBands_A23988_Lov
        {
            public static readonly KeyValuePair<string, int> ID_GA00344UHFR1HP = Choice("ID_GA00344UHFR1HP", 5);
            public static readonly KeyValuePair<string, int> ID_QA00575UHFRANGE1 = Choice("ID_QA00575UHFRANGE1", 4);
        }

        public static class RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291_Lov
        {
            public static readonly KeyValuePair<string, int> ID_XTREME1_SIDED = Choice("ID_XTREME1_SIDED", 0);
        }

        public static class RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292_Lov
        {
            public static readonly KeyValuePair<string, int> ID_AUTO = Choice("ID_AUTO", 0);
            public static readonly KeyValuePair<string, int> ID_XTREME1_SIDED = Choice("ID_XTREME1_SIDED", 1);
        }

        public static class RadWideDualRadioSelection_A42236_Lov
        {
            public static readonly KeyValuePair<string, int> ID_STANDALONERADIO = Choice("ID_STANDALONERADIO", 0);
        }

        public static class ScanLstGeneralScanType_A9058_Lov
        {
            public static readonly KeyValuePair<string, int> ID_VOTINGSCAN = Choice("ID_VOTINGSCAN", 0);
        }

        public static class SecWideGeneralSecureOperation_A9067_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
            public static readonly KeyValuePair<string, int> ID_HARDWARE = Choice("ID_HARDWARE", 1);
            public static readonly KeyValuePair<string, int> ID_SOFTWARE = Choice("ID_SOFTWARE", 2);
        }

        public static class TrkPerFeaturesOTARadioAliasType_42854_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
        }

        public static class TrkPerTalkgroupTxVoiceSignalType_A9575_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DIGITAL = Choice("ID_DIGITAL", 0);
        }

        public static class TrkSysASTRO25ChannelIDChannelType_A1390_Lov
        {
            public static readonly KeyValuePair<string, int> ID_TDMA = Choice("ID_TDMA", 0);
        }

        public static class TrkSysASTRO25GeoFenceMode_42322_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
        }

        public static class TrkSysFeaturesGroupTMSEable_42804_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
        }

        public static class TrkSysGeneralCoverageType_A7782_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
            public static readonly KeyValuePair<string, int> ID_INTERWACNROAMING = Choice("ID_INTERWACNROAMING", 1);
            public static readonly KeyValuePair<string, int> ID_INTRAWACNROAMING = Choice("ID_INTRAWACNROAMING", 2);
            public static readonly KeyValuePair<string, int> ID_SMARTZONEOMNILINK = Choice("ID_SMARTZONEOMNILINK", 3);
        }

        public static class ZoneChannelAssignmentRSIMode_A41831_Lov
        {
            public static readonly KeyValuePair<string, int> ID_DISABLED = Choice("ID_DISABLED", 0);
        }
    }
}
