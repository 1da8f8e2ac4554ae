// Stand-in for the host program: the interfaces of its codeplug document (record sets of records of typed fields).
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.Interface
{
    public enum SetType
    {
        Single,
        List,
        multirecord
    }

    public enum DocMode
    {
        Normal,
        Programmer
    }

    public interface INode
    {
        string Name { get; }
        string FullName { get; }
        IRecord Parent { get; }
        IBLDocument Document { get; }
    }

    public interface IRecord : INode
    {
        IRecSet RecSet { get; }
        int RecNum { get; }
        RecSetCollection SetsCollection { get; }
        IField GetField(string name);
        IRecSet GetRecSetOfTopLevel(string name);
        IRecSet GetRecSetByAbsOrRelPath(string path);
        INode GetChild(string name);
        INode GetNode(string name);
        void Accept(Visitor visitor);
    }

    public interface IRecSet : IEnumerable<IRecord>
    {
        string Name { get; }
        SetType RecSetType { get; }
        int TotalNum { get; }
        IRecord this[int index] { get; }
        IRecord[] Children { get; }
        bool TieredOut { get; set; }
        void RemoveNodeFromStructureAndRecords(string name);
    }

    public interface IRecSetInternal
    {
        IRecord DefRecord { get; }
    }

    public interface INodePath
    {
        IField GetField(string name);
    }

    public interface IBLDocument
    {
        IRecord Root { get; }
        IRecord CurConfiguration { get; }
        IRecSet ConfigurationSet { get; }
        IRecord CurRadio { get; }
        ProductFamily ProductLine { get; }
        BLVersion CPVersion { get; }
        DocMode DocMode { get; }
        bool IsStatusThatShallNotVisitMVODynamic { get; }
    }

    public interface IField : INode
    {
        bool IsMVODynamic { get; }
        bool IsPossbileMVODynamic { get; set; }
        string PossbileFPSDefaultValue { get; set; }
        List<DefaultValuePerRecordObj> DefaultValuePerRecords { get; set; }
        string GetFieldValueInvariantCulture();
    }

    public interface IStrField : IField
    {
        string Value { get; }
    }

    public interface IBoolField : IField
    {
        bool Value { get; }
    }

    public interface IRefField : IField
    {
        string Value { get; }
    }

    public interface IIntegerField : IField
    {
        int Value { get; set; }
        int Default { get; set; }
        int DefaultOriginal { get; }
    }

    public interface IDecimalField : IField
    {
        decimal Value { get; set; }
        decimal Default { get; set; }
        decimal DefaultOriginal { get; }
    }

    public interface IListField : IField
    {
        string Value { get; }
        string DefaultOriginal { get; }
        string StrValueCultureInsensitive { get; }
        IValueChoiceMap ValueChoiceMap { get; }
    }

    /// <summary>A list field's choices: codeplug value to choice.</summary>
    public interface IValueChoiceMap : IList<KeyValuePair<int, ValueChoiceInfo>>
    {
        int FindCPValueByStringValue(string name);
        string FindStringValueByCPValue(int cpValue);
    }

    public class ValueChoiceMap : List<KeyValuePair<int, ValueChoiceInfo>>, IValueChoiceMap
    {
        public int FindCPValueByStringValue(string name)
        {
            return this.First(choice => choice.Value.Name == name).Key;
        }

        public string FindStringValueByCPValue(int cpValue)
        {
            return this.First(choice => choice.Key == cpValue).Value.Name;
        }
    }

    public class ValueChoiceInfo
    {
        public ValueChoiceInfo(string name)
        {
            Name = name;
            Visibility = true;
        }

        public string Name { get; private set; }
        public bool Visibility { get; set; }
    }

    /// <summary>Default values of one field, keyed by record number, for the records under one top record.</summary>
    public class DefaultValuePerRecordObj
    {
        public DefaultValuePerRecordObj(int topRecordNumber, IEnumerable<KeyValuePair<int, string>> defaultValues)
        {
            TopRecordNumber = topRecordNumber;
            DefaultValues = defaultValues;
        }

        public int TopRecordNumber { get; private set; }
        public IEnumerable<KeyValuePair<int, string>> DefaultValues { get; private set; }
    }

    public abstract class Visitor : IDisposable
    {
        public abstract void VisitRecord(IRecord record);

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>A record's child record sets by name.</summary>
    public class RecSetCollection
    {
        private readonly IRecord owner;

        public RecSetCollection(IRecord owner)
        {
            this.owner = owner;
        }

        public IRecSet this[string name]
        {
            get { return owner.GetRecSetByAbsOrRelPath(name); }
        }
    }

    public static class RefFieldExtensions
    {
        /// <summary>A reference field names a record when it holds that record's identifier.</summary>
        public static bool IsUnqiueRecordIdentifier(this string reference)
        {
            return !string.IsNullOrEmpty(reference);
        }
    }
}
