// Stand-in for the host program: the base of its model-tiering plug-ins and its model-tiering helpers.
using System.Collections.Generic;
using System.Linq;
using ASTRO.ModelTiering.Special.AliasBuilder;
using BL.Constructor.ModelTiering.Engine;
using BL.Core.Codeplug;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.ModelTiering
{
    public enum ActionTypes
    {
        New,
        Clone,
        Upload,
        PackingCodeplug
    }

    public static class ModelTieringConsts
    {
        public static bool IsNoMVO(MVOEntry mvoEntry)
        {
            return mvoEntry == null || string.IsNullOrEmpty(mvoEntry.ModelNumber);
        }

        /// <summary>The entry's version as "Rxx.yy.zz", or empty when it has none.</summary>
        public static string GetVersion(MVOEntry mvoEntry)
        {
            return mvoEntry == null || mvoEntry.Version == null ? string.Empty : mvoEntry.Version.ToString();
        }

        /// <summary>The first record of each virtual record set the codeplug holds.</summary>
        public static Dictionary<string, IRecord> GetVirtualSets(IBLDocument doc)
        {
            if (doc == null)
            {
                return null;
            }
            Dictionary<string, IRecord> virtualSets = new Dictionary<string, IRecord>();
            foreach (string name in new[] { "VirtualRadioModel", "VirtualRadioOptions" })
            {
                IRecSet recSet = doc.Root.GetRecSetOfTopLevel(name);
                if (recSet != null && recSet.TotalNum > 0)
                {
                    virtualSets.Add(name, recSet[0]);
                }
            }
            return virtualSets;
        }
    }

    public static class ModelTieringUtility
    {
        public static List<SupportVersion> FindSupportedVerByProductFamily(List<SupportVersion> supportedVersions, ProductFamily productFamily)
        {
            return supportedVersions.Where(version => version.family == productFamily).ToList();
        }
    }

    public abstract class ModelTieringBase
    {
        private const string MtfTrue = "TRUE";
        private const string MtfFalse = "FALSE";

        protected bool isNoMVO;
        protected ActionTypes actionType;
        protected CModelTieringEngine mte;

        public ProductFamily ProductFamily { get; protected set; }

        protected abstract PACType CurPac { get; }

        protected void BuildCommonAliasDic(Dictionary<string, bool> aliasDic, ProductFamily productFamily)
        {
            new CommonAliasBuilder().Build(new AliasBuilderContext(new MVOEntry { Productfamily = productFamily }, null), aliasDic);
        }

        /// <summary>Writes the value into an existing field's default, its value or both.</summary>
        protected void SetFieldValue(IField field, object value, bool setDefault, bool setValue)
        {
            if (field != null)
            {
                ((Field)field).Assign(value, setDefault, setValue);
            }
        }

        protected bool IsStructureNode(INode node)
        {
            return node is IRecord || node is IRecSet;
        }

        protected void ProcessRecset(IRecSet blRecset)
        {
            ProcessRecordsetTieredOut(blRecset, mte.ModelTieringData.IsRecSetTieredOut(blRecset.Name));
        }

        protected virtual void ProcessRecordsetTieredOut(IRecSet blRecset, bool familyTieredOut)
        {
            blRecset.TieredOut = familyTieredOut;
        }

        /// <summary>Selects the field's tiering data, then lets the plug-in apply it.</summary>
        protected void ProcessFieldInternal(IField blField, bool inRecset)
        {
            GetFieldMTFData(blField.Parent.RecSet.Name, blField.Name);
            SetFieldIsMVODynamic(blField);
            ProcessFieldValueList(blField);
            ProcessResourceStringField(blField);
            blField.DefaultValuePerRecords = mte.ModelTieringData.DefaultValuesPerRecords
                .Select(top => new DefaultValuePerRecordObj(top.Key, top.Value)).ToList();
            ProcessDefaultValuesPerRecord(blField);
        }

        protected abstract void SetFieldIsMVODynamic(IField blField);

        /// <summary>A choice under a condition shows as its alias says; any other choice shows.</summary>
        protected virtual void ProcessFieldValueList(IField blField)
        {
            IListField listField = blField as IListField;
            if (listField == null)
            {
                return;
            }
            foreach (KeyValuePair<int, ValueChoiceInfo> choice in listField.ValueChoiceMap)
            {
                choice.Value.Visibility = !mte.ModelTieringData.ConditionTypes.ContainsKey(choice.Value.Name) || mte.ModelTieringData.ValueList[choice.Value.Name];
            }
        }

        protected abstract void ProcessResourceStringField(IField blField);

        protected abstract void ProcessDefaultValuesPerRecord(IField blField);

        protected bool GetFieldMTFData(string recSetName, string fieldName)
        {
            return mte.ModelTieringData.Select(recSetName, fieldName);
        }

        /// <summary>For each field name (key) in its record set (value), whether the field is tiered in this model.</summary>
        protected Dictionary<string, MTFData> GetMTFDataInCurrentMVO(Dictionary<string, string> fieldsName)
        {
            return fieldsName.ToDictionary(field => field.Key, field => new MTFData { Value = GetFieldMTFData(field.Value, field.Key) ? MtfTrue : MtfFalse });
        }

        /// <summary>The number of records that the data file gives each named record set.</summary>
        public Dictionary<string, int> GetRecsetNumber(List<string> recsetName)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            foreach (string name in recsetName)
            {
                int? records = (int?)mte.ModelTieringData.RecSetRule(name)?.Attribute("records");
                if (records.HasValue)
                {
                    result.Add(name, records.Value);
                }
            }
            return result;
        }
    }
}
