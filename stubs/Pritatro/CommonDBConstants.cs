// Stand-in for the host program: the product's database constants (families, option ids, statuses, regions, PAC types).
namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    public enum ProductFamily
    {
        APX,
        PHOENIX,
        DENALI,
        ASTRO,
        ASTRO25,
        PF_AUSTROEDACS
    }

    public enum RadioFeatureStatus
    {
        RFSS_NOT_USED,
        RFSS_NOT_SUPPORTED,
        RFSS_MISMATCH,
        RFSS_AVAILABLE,
        RFSS_NOT_PURCHASED,
        RFSS_COMPATIBLE
    }

    public enum RegionName
    {
        Global,
        NAR
    }

    public enum PACType
    {
        Any,
        BluPAC
    }

    public static class ProductFamilyExtensions
    {
        /// <summary>The ASTRO families are served by the BluPAC plug-in; any other family by any plug-in.</summary>
        public static PACType Convert(this ProductFamily productFamily)
        {
            return productFamily == ProductFamily.ASTRO || productFamily == ProductFamily.ASTRO25 ? PACType.BluPAC : PACType.Any;
        }
    }

    public enum ASTRO_OptionIDs
    {
        AnalogAnnounceType = 101,
        Analogcapability = 102,
        DTMF = 103,
        FleetMapping = 104,
        IvGPS = 105,
        IvMLP = 106,
        OP_00002_Enhanced_Zone_Bank = 107,
        OP_00002_Single_Button_Signaling_SBS = 108,
        OP_00077_Data_Interface = 109,
        OP_00096_Radio_Bail_Out_Software = 110,
        OP_00104_G193_Advanced_Digital_Privacy_Software = 111,
        OP_00107_G138_Motorcycle_Radio = 112,
        OP_00132_Over_the_Air_Rekeying = 113,
        OP_00134_G507_125kHz_Spacing = 114,
        OP_00136_Rekeying_the_secure_radio = 115,
        OP_00150_Auth_3528_bit_Key = 116,
        OP_00187_Voting_Scan = 117,
        OP_00193_Modem_Baseband_Control = 118,
        OP_00225_7_800_MHz_Primary = 119,
        OP_00226_VHF_Primary = 120,
        OP_00227_UHF_R1_Primary = 121,
        OP_00228_Extended_Dispatch = 122,
        OP_00228_UHF_R2_Primary = 123,
        OP_00229_V40MP_Primary = 124,
        OP_00230_V40HP_Primary = 125,
        OP_00233_U40MP_Primary = 126,
        OP_00234_U40HP_Primary = 127,
        OP_00235_U80_Primary = 128,
        OP_00244 = 129,
        OP_00245 = 130,
        OP_00246 = 131,
        OP_00247 = 132,
        OP_00248 = 133,
        OP_00249 = 134,
        OP_00252 = 135,
        OP_00253 = 136,
        OP_00254 = 137,
        OP_00256_GPS_Activation = 138,
        OP_00257_Dual_Band_Operation = 139,
        OP_00258_Display_And_Keypads_Operation = 140,
        OP_00260_TDMA_Dual_Mode = 141,
        OP_00345_P25_Common_Air_Interface = 142,
        OP_00361_APCO_25_Trunking = 143,
        OP_00374_Non_Fed_Front_Panel_Programming = 144,
        OP_00381_Smartnet = 145,
        OP_00384_Smartzone = 146,
        OP_00450_7_800_MHz_P254_Option = 147,
        OP_00490_Smartzone_OmniLink = 148,
        OP_00665_Digital_Vehicle_Repeater_Solution_DVRS = 149,
        OP_00891_Trunked_Radio_Trace_Remote_Monitoring_A25150 = 150,
        OP_01135_Bluetooth_HID = 151,
        OP_01136_Collaborative_Phase_I = 152,
        OP_01191_900MHz9 = 153,
        OP_01202_Geofence_Standard_A38108 = 154,
        OP_01218_Multikey = 155,
        OP_01407_Enhanced_Data = 156,
        OP_01410_P25_Common_Air_Interface = 157,
        OP_01521_APX_700 = 158,
        OP_01542_Pritatro_VML_Data_Modem_Tethering = 159,
        OP_01646_Support_for_the_Advanced_System_Key_Loading_and_Management_Subscriber_Encryption_Feature = 160,
        OP_01712_P25_3600_Trunked_Operation = 161,
        OP_01716_Encrypted_Tactical_Inhibit = 162,
        OP_01747_Support_for_Legacy_SW_Keys = 163,
        OP_01769_Level_1 = 164,
        OP_01770_Level_2 = 165,
        OP_01816_SOLNEREL_Emergency_Rx_Tx_Tone_Set = 166,
        OP_01829_Extreme_Noise_Reduction = 167,
        OP_01832_Digital_Vehicle_Repeater_Solution_Mobile_Station_Unit_DVRS_MSU = 168,
        OP_01841_ManDown = 169,
        OP_01859_Consolette_Cont_Option = 170,
        OP_01864_Bail_Out_Software = 171,
        OP_01966_800_900MHZ9 = 172,
        OP_11280_LTE_Operation = 173,
        OP_11281_Dual_Radio_Operation = 174,
        OP_11282_Site_Selectable_Alert_For_P25_Trunking = 175,
        OP_11283_RSI_Data = 176,
        OP_11284_Group_Services_Operation = 177,
        OP_11285_Digital_Tone_Signaling_Operation = 178,
        OP_11286_Wi_Fi_Capability = 179,
        OP_11287_Advanced_Encryption_Standard = 180,
        OP_11288_Adaptive_Noise_Suppression = 181,
        OP_11289_Encrypted_VPN_Gateway = 182,
        OP_11290_Third_Party_Modem_Tethering = 183,
        OP_11291_Night_Vision_Goggle = 184,
        OP_53112_Mission_Critical_Geofence = 185,
        OP_FED_Front_Panel_Programming = 186,
        OP_Freon_7_800MHZ = 187,
        OP_Freon_900_MHz = 188,
        OP_Freon_UHF_R1 = 189,
        OP_Freon_UHF_R2 = 190,
        OP_Freon_VHF = 191,
        OpenVoice = 192,
        Optimized800MHzSubBand = 193,
        PritatroVoice = 194,
        RemoteMonitorMS = 195,
        RemoteMonitorMSDesktop = 196,
        SimulcastCapability = 197,
        SmartZone = 198
    }
}
