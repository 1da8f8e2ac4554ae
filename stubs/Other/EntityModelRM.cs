// Stand-in for the host program: its resource model's list-of-values tables, each naming its codeplug field.
namespace EntityModel.RM
{
    public class LovInfo
    {
        public LovInfo(string tableField)
        {
            TableField = tableField;
        }

        public string TableField { get; private set; }
    }

    public static class LOV_CnvWideLabtoolExpandedMDCID_A41790 { public static readonly LovInfo Info = new LovInfo("CnvWideLabtoolExpandedMDCID_A41790"); }
    public static class LOV_EmergencyHotAuxMicConfigurability_A42301 { public static readonly LovInfo Info = new LovInfo("EmergencyHotAuxMicConfigurability_A42301"); }
    public static class LOV_ManDownPersonalityConfigurableCapable_42082 { public static readonly LovInfo Info = new LovInfo("ManDownPersonalityConfigurableCapable_42082"); }
    public static class LOV_PASSAlarmFilterCapable_A42387 { public static readonly LovInfo Info = new LovInfo("PASSAlarmFilterCapable_A42387"); }
    public static class LOV_RadInfoFrequencyRangesExtendRange762Capable_A43555 { public static readonly LovInfo Info = new LovInfo("RadInfoFrequencyRangesExtendRange762Capable_A43555"); }
    public static class LOV_RadInfoFrequencyRangesExtendedUHFR1Capable_A41443 { public static readonly LovInfo Info = new LovInfo("RadInfoFrequencyRangesExtendedUHFR1Capable_A41443"); }
    public static class LOV_RadInfoGeneralModelNumber_A8539 { public static readonly LovInfo Info = new LovInfo("RadInfoGeneralModelNumber_A8539"); }
    public static class LOV_RadInfoGeneralRegionalGovernance_A36710 { public static readonly LovInfo Info = new LovInfo("RadInfoGeneralRegionalGovernance_A36710"); }
    public static class LOV_RadInfoLabtoolPrimaryBands_A23987 { public static readonly LovInfo Info = new LovInfo("RadInfoLabtoolPrimaryBands_A23987"); }
    public static class LOV_RadInfoLabtoolProductModelIdentifier_A37178 { public static readonly LovInfo Info = new LovInfo("RadInfoLabtoolProductModelIdentifier_A37178"); }
    public static class LOV_RadInfoLabtoolQA00571UHFRange1_A42594 { public static readonly LovInfo Info = new LovInfo("RadInfoLabtoolQA00571UHFRange1_A42594"); }
    public static class LOV_RadInfoLabtoolSecondaryBands_A23988 { public static readonly LovInfo Info = new LovInfo("RadInfoLabtoolSecondaryBands_A23988"); }
    public static class LOV_RadWideLabtoolAPX6000P25Radio_A42121 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolAPX6000P25Radio_A42121"); }
    public static class LOV_RadWideLabtoolAPXDualKnobs_A42537 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolAPXDualKnobs_A42537"); }
    public static class LOV_RadWideLabtoolAPXSingletoneCapable_43080 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolAPXSingletoneCapable_43080"); }
    public static class LOV_RadWideLabtoolActiveMicForBTPTTCapable_43053 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolActiveMicForBTPTTCapable_43053"); }
    public static class LOV_RadWideLabtoolAudibleBeaconRoutingCapable_A41974 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolAudibleBeaconRoutingCapable_A41974"); }
    public static class LOV_RadWideLabtoolAudioEnhancement_A42736 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolAudioEnhancement_A42736"); }
    public static class LOV_RadWideLabtoolConsolidatedActionEnhancement_A43036 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolConsolidatedActionEnhancement_A43036"); }
    public static class LOV_RadWideLabtoolDisableEncryption_43371 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolDisableEncryption_43371"); }
    public static class LOV_RadWideLabtoolDynamicZoneScanCapability_42749 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolDynamicZoneScanCapability_42749"); }
    public static class LOV_RadWideLabtoolEmergencyCallOnlywithHotMicCapable_A43162 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolEmergencyCallOnlywithHotMicCapable_A43162"); }
    public static class LOV_RadWideLabtoolEmergencyRevertCapable_A41918 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolEmergencyRevertCapable_A41918"); }
    public static class LOV_RadWideLabtoolEnhancedARS_A43084 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolEnhancedARS_A43084"); }
    public static class LOV_RadWideLabtoolIntelligentPriorityScanCapable_43411 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolIntelligentPriorityScanCapable_43411"); }
    public static class LOV_RadWideLabtoolLimitedISSIDVRSOperationCapable_43045 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolLimitedISSIDVRSOperationCapable_43045"); }
    public static class LOV_RadWideLabtoolMFKEmergencyAccess_A42216 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolMFKEmergencyAccess_A42216"); }
    public static class LOV_RadWideLabtoolMaritimeRadioSoftware_A42191 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolMaritimeRadioSoftware_A42191"); }
    public static class LOV_RadWideLabtoolPAAlertCapability_A42944 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolPAAlertCapability_A42944"); }
    public static class LOV_RadWideLabtoolSirenAndLightsKeypadEnable_A41413 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolSirenAndLightsKeypadEnable_A41413"); }
    public static class LOV_RadWideLabtoolSuppressEmergencyCallCapability_A42143 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolSuppressEmergencyCallCapability_A42143"); }
    public static class LOV_RadWideLabtoolUltraLowPowerSoldierMacCapable_A41710 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolUltraLowPowerSoldierMacCapable_A41710"); }
    public static class LOV_RadWideLabtoolUserSelectablePLEnhancement_43031 { public static readonly LovInfo Info = new LovInfo("RadWideLabtoolUserSelectablePLEnhancement_43031"); }
    public static class LOV_RadioWideDVRSTrunkingStatusCapability_A42772 { public static readonly LovInfo Info = new LovInfo("RadioWideDVRSTrunkingStatusCapability_A42772"); }
    public static class LOV_RadioWideLabtoolDisableWindNoiseReductionLevelForAccessories_43548 { public static readonly LovInfo Info = new LovInfo("RadioWideLabtoolDisableWindNoiseReductionLevelForAccessories_43548"); }
    public static class LOV_RadioWideLabtoolEmergencyCallTermination_43348 { public static readonly LovInfo Info = new LovInfo("RadioWideLabtoolEmergencyCallTermination_43348"); }
    public static class LOV_RadioWideLabtoolZoneCloneCapable_43238 { public static readonly LovInfo Info = new LovInfo("RadioWideLabtoolZoneCloneCapable_43238"); }
    public static class LOV_RadioWideMOSCADACE3000Capability_A42772 { public static readonly LovInfo Info = new LovInfo("RadioWideMOSCADACE3000Capability_A42772"); }
    public static class LOV_TPSCapable_A42312 { public static readonly LovInfo Info = new LovInfo("TPSCapable_A42312"); }
    public static class LOV_ToneEmergencyConfigurableCapable_42083 { public static readonly LovInfo Info = new LovInfo("ToneEmergencyConfigurableCapable_42083"); }
}
