using System;
using System.Collections.Generic;
using System.Linq;
using ASTRO.ModelTiering.Special;
using BL.Constructor.ModelTiering;
using BL.Core.Codeplug;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

// Does the host's part: opens a codeplug, creates the plug-in's classes and prints what they compute.
public static class Program
{
    public static void Main(string[] args)
    {
        string path = args.Length > 0 ? args[0] : "example/codeplug.xml";
        CodeplugDocument doc = CodeplugDocument.Load(path);

        ASTROMVOEntry mvo = (ASTROMVOEntry)new SelectMVO().GetMVOEntryFromBLDocument(doc);
        Console.WriteLine("Model {0}, identifier {1}, version {2}, option code {3}", mvo.ModelNumber, mvo.ProductIdentifier, mvo.Version, mvo.FlashCode);
        Console.WriteLine("FPS options on: " + string.Join(", ", mvo.Options.Select(option => option.OptionTag)));

        List<IRecord> records = RecordCollector.Collect(doc);
        using (ModelTiering tiering = new ModelTiering(doc, mvo, ActionTypes.Upload))
        {
            foreach (IRecSet recSet in records.Select(record => record.RecSet).Distinct())
            {
                tiering.ProcessRecordset(recSet);
                Console.WriteLine("Record set {0}: {1}", recSet.Name, recSet.TieredOut ? "tiered out" : "shown");
            }
            Console.WriteLine("Model and option code valid: " + tiering.ValidateModelNumberAndFlashcode());
        }

        Console.WriteLine("Options the code enables: " + string.Join(", ", new SelectMVO().GetHOptions(mvo.ModelNumber, mvo.FlashCode).Select(option => option.OptionTag)));

        OptionMismatchCheck check = new OptionMismatchCheck();
        List<ASTRO_OptionIDs> used = new List<ASTRO_OptionIDs>();
        foreach (KeyValuePair<IRecord, OptionsCollection> perRecord in check.EvalutationMinimumOptionPerRecord(records))
        {
            if (perRecord.Value.OptionsList.Count > 0)
            {
                Console.WriteLine("{0} needs {1}", perRecord.Key.FullName, string.Join(", ", perRecord.Value.OptionsList.Select(option => option.OptionID.ResourceID)));
                used.AddRange(perRecord.Value.OptionsList.Select(option => (ASTRO_OptionIDs)option.OptionID.OptionInt));
            }
        }
        foreach (string message in check.GetMessageForMismatchedOptions(doc, used.Distinct().ToList()))
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Every record of the codeplug below its configuration.</summary>
    private class RecordCollector : Visitor
    {
        private readonly List<IRecord> records = new List<IRecord>();

        public static List<IRecord> Collect(IBLDocument doc)
        {
            using (RecordCollector collector = new RecordCollector())
            {
                doc.Root.Accept(collector);
                return collector.records;
            }
        }

        public override void VisitRecord(IRecord record)
        {
            if (record != record.Document.Root)
            {
                records.Add(record);
            }
        }
    }
}
