namespace ASTRO.ModelTiering.Special.Constraints
{
    /// <summary>
    /// Names of the codeplug record sets that the option gating rules look at.
    /// </summary>
    public static class RadioName
    {
        public const string ASTRO25FNEChannelID = "ASTRO25FNEChannelID";
        public const string ASTRO25FixedNetworkEquipment = "ASTRO25FixedNetworkEquipment";
        public const string ASTRO25TrunkingOneTouch = "ASTRO25TrunkingOneTouch";
        public const string ASTRO25TrunkingPersonality = "ASTRO25TrunkingPersonality";
        public const string ASTRO25TrunkingSystem = "ASTRO25TrunkingSystem";
        public const string ASTROConvPersonality = "ASTROConvPersonality";
        public const string AccessoryButtons = "AccessoryButtons";
        public const string CommonTypeIIFNETalkgroup = "CommonTypeIIFNETalkgroup";
        public const string CommonTypeIIFixedNetworkEquipment = "CommonTypeIIFixedNetworkEquipment";
        public const string CommonTypeIITrunkingOneTouch = "CommonTypeIITrunkingOneTouch";
        public const string CommonTypeIITrunkingSystem = "CommonTypeIITrunkingSystem";
        public const string ConventionalOneTouch = "ConventionalOneTouch";
        public const string ConventionalSystem = "ConventionalSystem";
        public const string DVRSWide = "DVRSWide";
        public const string DataProfiles = "DataProfiles";
        public const string DataWide = "DataWide";
        public const string EmergencyWide = "EmergencyWide";
        public const string EncryptionKeyList = "EncryptionKeyList";
        public const string KMButton = "KMButton";
        public const string MissionCriticalGeofence = "MissionCriticalGeofence";
        public const string MobileControl = "MobileControl";
        public const string MobileConvSelectedMenuItems = "MobileConvSelectedMenuItems";
        public const string MobileTrunkingSelectedMenuItems = "MobileTrunkingSelectedMenuItems";
        public const string O3HHCHButton = "O3HHCHButton";
        public const string PortableButton = "PortableButton";
        public const string PortableControl = "PortableControl";
        public const string RadioErgonomicsWide = "RadioErgonomicsWide";
        public const string RadioProfiles = "RadioProfiles";
        public const string RadioWide = "RadioWide";
        public const string ScanList = "ScanList";
        public const string SecureWide = "SecureWide";
        public const string WirelessModemConfigurationList = "WirelessModemConfigurationList";
        public const string Zones = "Zones";
    }
}
