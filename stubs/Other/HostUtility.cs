// Stand-in for the host program: its resource texts and the visitor that finds codeplug fields by name.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using BL.Core.Interface;

namespace RFResourceRepository
{
    public static class RFResources
    {
        public const string Unable_to_clone_from_a_trunking = "Unable to clone from a trunking radio.";
        public const string Unable_to_clone_from_a_Motorcycle_radio = "Unable to clone from a Motorcycle radio.";
        public const string Failure_due_to_mismatch_of_Codeplug_Used_FLASHcode_and_Radio_FLASHcode = "Failure due to mismatch of Codeplug Used FLASHcode and Radio FLASHcode.";
    }

    public class RFResourceHelper
    {
        private static readonly RFResourceHelper instance = new RFResourceHelper();

        public static RFResourceHelper Instance()
        {
            return instance;
        }

        /// <summary>The text of the RFResources entry named by the id, formatted with the arguments; an unknown id is returned as it is.</summary>
        public string GetRFResourceValueByResourceID(string resourceID, string[] args)
        {
            FieldInfo resource = typeof(RFResources).GetField(resourceID ?? string.Empty, BindingFlags.Public | BindingFlags.Static);
            if (resource == null)
            {
                return resourceID;
            }
            string text = (string)resource.GetValue(null);
            return args == null ? text : string.Format(CultureInfo.InvariantCulture, text, args);
        }
    }
}

namespace CPS.Utility.Ish
{
    /// <summary>Collects, from every record it visits, the fields with the given names.</summary>
    public class FindSpecifiedFieldsVisitor : Visitor
    {
        private readonly List<string> fieldNames;

        public FindSpecifiedFieldsVisitor(List<string> fieldNames)
        {
            this.fieldNames = fieldNames;
            BLFields = new List<IField>();
        }

        public List<IField> BLFields { get; private set; }

        public override void VisitRecord(IRecord record)
        {
            foreach (string name in fieldNames)
            {
                IField field = record.GetField(name);
                if (field != null)
                {
                    BLFields.Add(field);
                }
            }
        }
    }
}
