/*
 * Each record passed to VisitRecord goes, with the fixed list of mismatched option ids, to the
 * shared calculator. The messages it returns pile up in Msg in visit order.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.ModelTiering.Special
{
    public class GenerateMessageForMismatchedOptionsVisitor:Visitor
    {
        private MinimumOptionCalculator _calculator;
        private List<ASTRO_OptionIDs> _mismatchedOptionIds;

        /// <summary>
        /// Returns the live list, so it keeps growing while more records are visited.
        /// </summary>
        public List<string> Msg
        {
            get { return _msg; }
        }

        private List<String> _msg=new List<string>();

        public GenerateMessageForMismatchedOptionsVisitor(List<ASTRO_OptionIDs> mismatchedOptionIds, MinimumOptionCalculator calculator)
        {
            _calculator = calculator;
            _mismatchedOptionIds = mismatchedOptionIds;
        }

        public override void VisitRecord(IRecord record)
        {
            _msg.AddRange(_calculator.GetMessageForMismatchedOptions(record, _mismatchedOptionIds));
        }
    }
}
