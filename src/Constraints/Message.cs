namespace ASTRO.ModelTiering.Special.Constraints
{
    /// <summary>
    /// Suggestion texts of the option gating rules; each takes as many arguments as its callers pass.
    /// </summary>
    public static class Message
    {
        public const string DELETE_ALL_RECORDS_TIP = "Delete all records of {0}";
        public const string DROPDOWNLIST_FIELD_VALUE_NOT_TIP = "Select a value other than {0}";
        public const string DROPDOWNLIST_FIELD_VALUE_TIP = "Select {0}";
        public const string GENERAL_FIELD_VALUE_TIP = "Set the value to {0}";
        public const string SET_BOOLFIELD_VALUE = "Set to {0}";
        public const string SET_FIELD_VALUE_NOT_TO = "Do not set the value to {0}";
        public const string SET_FIELD_VALUE_NOT_TO_OR_APPLICABLE_TO = "Do not set the value to {0}, or set it applicable to {1}";
        public const string SET_FIELD_VALUE_OR_INAPPLICABLE_TIP = "Set the value to {0}, or make it inapplicable";
        public const string SET_FIELD_VALUE_TO = "Set the value to {0}";
        public const string SET_FIELD_VALUE_TO_OR = "Set the value to {0} or {1}";
    }
}
