// Stand-in for the host program: an in-memory codeplug document and its loader from a plain XML file:
// <Codeplug productLine="ASTRO25" version="R17.00.00" mode="Normal" shallNotVisitMVODynamic="false">
//   <RecSet name="RadioWide" type="multirecord">
//     <Record>
//       <Bool name="RadWideBluetoothBluetoothEnable_A37028">True</Bool>    (also Str, Int, Decimal, List, Ref; dynamic="true" marks IsMVODynamic)
//       <RecSet name="..." type="List">...</RecSet>
//     </Record>
//   </RecSet>
// </Codeplug>
// The root element is the configuration record; a list field takes its choices from ASTRO.RadioFeatures.Consts.<name>_Lov.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.Codeplug
{
    public class CodeplugDocument : IBLDocument
    {
        public IRecord Root { get; private set; }
        public IRecSet ConfigurationSet { get; private set; }
        public ProductFamily ProductLine { get; private set; }
        public BLVersion CPVersion { get; private set; }
        public DocMode DocMode { get; private set; }
        public bool IsStatusThatShallNotVisitMVODynamic { get; private set; }

        public IRecord CurConfiguration
        {
            get { return Root; }
        }

        /// <summary>The radio read into this codeplug, if any: the configuration when it holds the radio's ExtendedFields.</summary>
        public IRecord CurRadio
        {
            get { return Root.GetRecSetOfTopLevel("ExtendedFields") == null ? null : Root; }
        }

        public static CodeplugDocument Load(string path)
        {
            return Parse(XElement.Load(path));
        }

        public static CodeplugDocument Parse(XElement root)
        {
            CodeplugDocument doc = new CodeplugDocument
            {
                ProductLine = (ProductFamily)Enum.Parse(typeof(ProductFamily), (string)root.Attribute("productLine") ?? "ASTRO25"),
                CPVersion = new BLVersion((string)root.Attribute("version")),
                DocMode = (DocMode)Enum.Parse(typeof(DocMode), (string)root.Attribute("mode") ?? "Normal"),
                IsStatusThatShallNotVisitMVODynamic = (bool?)root.Attribute("shallNotVisitMVODynamic") ?? false
            };
            RecSet configurations = new RecSet("Configuration", SetType.Single, null, doc);
            doc.ConfigurationSet = configurations;
            doc.Root = ReadRecord(root, configurations);
            return doc;
        }

        private static Record ReadRecord(XElement element, RecSet recSet)
        {
            Record record = new Record(recSet);
            recSet.Records.Add(record);
            foreach (XElement child in element.Elements())
            {
                string name = (string)child.Attribute("name");
                if (child.Name.LocalName == "RecSet")
                {
                    RecSet childSet = new RecSet(name, (SetType)Enum.Parse(typeof(SetType), (string)child.Attribute("type") ?? "List"), record, recSet.Document);
                    record.Nodes.Add(childSet);
                    foreach (XElement childRecord in child.Elements("Record"))
                    {
                        ReadRecord(childRecord, childSet);
                    }
                    continue;
                }
                Field field = Field.Create(child.Name.LocalName);
                field.Name = name;
                field.Parent = record;
                field.IsMVODynamic = (bool?)child.Attribute("dynamic") ?? false;
                field.Load(child.Value);
                record.Nodes.Add(field);
            }
            return record;
        }
    }

    public class RecSet : IRecSet, INode, IRecSetInternal
    {
        internal readonly List<IRecord> Records = new List<IRecord>();

        public RecSet(string name, SetType recSetType, IRecord owner, IBLDocument document)
        {
            Name = name;
            RecSetType = recSetType;
            Parent = owner;
            Document = document;
        }

        public string Name { get; private set; }
        public SetType RecSetType { get; private set; }
        public IRecord Parent { get; private set; }
        public IBLDocument Document { get; private set; }
        public bool TieredOut { get; set; }

        public string FullName
        {
            get { return (Parent == null ? string.Empty : Parent.FullName) + "/" + Name; }
        }

        public int TotalNum
        {
            get { return Records.Count; }
        }

        public IRecord this[int index]
        {
            get { return Records[index]; }
        }

        public IRecord[] Children
        {
            get { return Records.ToArray(); }
        }

        /// <summary>The first record stands for the set's structure.</summary>
        public IRecord DefRecord
        {
            get { return Records.FirstOrDefault(); }
        }

        public void RemoveNodeFromStructureAndRecords(string name)
        {
            foreach (Record record in Records)
            {
                record.Nodes.RemoveAll(node => node.Name == name);
            }
        }

        public IEnumerator<IRecord> GetEnumerator()
        {
            return Records.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Record : IRecord, INodePath
    {
        internal readonly List<INode> Nodes = new List<INode>();
        private readonly RecSet recSet;

        public Record(RecSet recSet)
        {
            this.recSet = recSet;
        }

        public IRecSet RecSet
        {
            get { return recSet; }
        }

        public string Name
        {
            get { return recSet.Name; }
        }

        public string FullName
        {
            get { return recSet.FullName + "[" + RecNum.ToString(CultureInfo.InvariantCulture) + "]"; }
        }

        public IRecord Parent
        {
            get { return recSet.Parent; }
        }

        public IBLDocument Document
        {
            get { return recSet.Document; }
        }

        public int RecNum
        {
            get { return recSet.Records.IndexOf(this); }
        }

        public RecSetCollection SetsCollection
        {
            get { return new RecSetCollection(this); }
        }

        public IField GetField(string name)
        {
            return GetNode(name) as IField;
        }

        public INode GetNode(string name)
        {
            return Nodes.FirstOrDefault(node => node.Name == name);
        }

        public INode GetChild(string name)
        {
            return GetNode(name);
        }

        public IRecSet GetRecSetOfTopLevel(string name)
        {
            return GetNode(name) as IRecSet;
        }

        /// <summary>A set the record does not hold is empty: every record has all sets of its structure.</summary>
        public IRecSet GetRecSetByAbsOrRelPath(string path)
        {
            return GetRecSetOfTopLevel(path) ?? new RecSet(path, SetType.List, this, Document);
        }

        public void Accept(Visitor visitor)
        {
            visitor.VisitRecord(this);
            foreach (IRecSet childSet in Nodes.OfType<IRecSet>().ToList())
            {
                foreach (IRecord record in childSet)
                {
                    record.Accept(visitor);
                }
            }
        }
    }

    public abstract class Field : IField
    {
        public string Name { get; internal set; }
        public IRecord Parent { get; internal set; }
        public bool IsMVODynamic { get; internal set; }
        public bool IsPossbileMVODynamic { get; set; }
        public string PossbileFPSDefaultValue { get; set; }
        public List<DefaultValuePerRecordObj> DefaultValuePerRecords { get; set; }

        public string FullName
        {
            get { return Parent.FullName + "/" + Name; }
        }

        public IBLDocument Document
        {
            get { return Parent.Document; }
        }

        public abstract string GetFieldValueInvariantCulture();

        internal abstract void Load(string text);

        /// <summary>Writes a value, converted to the field's type, into its default, its value or both.</summary>
        internal abstract void Assign(object value, bool setDefault, bool setValue);

        internal static Field Create(string kind)
        {
            switch (kind)
            {
                case "Str": return new StrField();
                case "Int": return new IntegerField();
                case "Decimal": return new DecimalField();
                case "Bool": return new BoolField();
                case "List": return new ListField();
                case "Ref": return new RefField();
                default: throw new FormatException("Unknown field kind " + kind);
            }
        }
    }

    public abstract class Field<T> : Field
    {
        public T Value { get; set; }
        public T Default { get; set; }
        public T DefaultOriginal { get; private set; }

        public override string GetFieldValueInvariantCulture()
        {
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        internal override void Load(string text)
        {
            Value = Default = DefaultOriginal = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }

        internal override void Assign(object value, bool setDefault, bool setValue)
        {
            T converted = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            if (setDefault)
            {
                Default = converted;
            }
            if (setValue)
            {
                Value = converted;
            }
        }
    }

    public class StrField : Field<string>, IStrField
    {
    }

    public class RefField : Field<string>, IRefField
    {
    }

    public class BoolField : Field<bool>, IBoolField
    {
    }

    public class IntegerField : Field<int>, IIntegerField
    {
    }

    public class DecimalField : Field<decimal>, IDecimalField
    {
    }

    public class ListField : Field<string>, IListField
    {
        private ValueChoiceMap valueChoiceMap;

        public string StrValueCultureInsensitive
        {
            get { return Value; }
        }

        /// <summary>The choices of ASTRO.RadioFeatures.Consts.&lt;field name&gt;_Lov, each ID_X numbered by its value.</summary>
        public IValueChoiceMap ValueChoiceMap
        {
            get
            {
                if (valueChoiceMap == null)
                {
                    valueChoiceMap = new ValueChoiceMap();
                    Type lov = typeof(ASTRO.RadioFeatures.Consts).GetNestedType(Name + "_Lov");
                    if (lov != null)
                    {
                        foreach (FieldInfo choice in lov.GetFields(BindingFlags.Public | BindingFlags.Static))
                        {
                            KeyValuePair<string, int> id = (KeyValuePair<string, int>)choice.GetValue(null);
                            valueChoiceMap.Add(new KeyValuePair<int, ValueChoiceInfo>(id.Value, new ValueChoiceInfo(id.Key)));
                        }
                    }
                }
                return valueChoiceMap;
            }
        }
    }
}
