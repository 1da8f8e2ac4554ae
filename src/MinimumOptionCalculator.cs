/*
 * Runs option-gating rules to find which options a record uses and to collect mismatch messages.
 * The constructor loads the supported option set and flattens the options found at table positions
 * 1 to 96 into one list. Both public methods walk that list and each option's rules. CanExecute
 * filters a rule by the supported set and by the record sets named in its MustHaveSets attributes,
 * binding the record and option id to a fresh FeatureSetConstraints. Execute then runs the rule
 * against that instance. Attribute lookups are cached by method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using BL.Constructor.ModelTiering.Factory;

namespace ASTRO.ModelTiering.Special
{
    public partial class MinimumOptionCalculator
    {
        HashSet<string> _supportedOptions = new HashSet<string>();

        List<Option> optionslist = new List<Option>();

        Dictionary<string, MustHaveSetsAttribute[]> _attributeCache = new Dictionary<string, MustHaveSetsAttribute[]>();


        public MinimumOptionCalculator(FlashcodeTable fcodeTable)
        {
            _supportedOptions = SelectMVOFactory.CreateInstance(PACType.Any).GetAvailableOptionForSupportedVersion(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTRO);

            InitOptionsList(fcodeTable);
        }

        void InitOptionsList(FlashcodeTable fcodeTable)
        {
            // Positions are 1-based: row 2, column 3 gives 2*8+3+1 = 20, so the loops cover
            // positions 1 through 96.
            for (int row = 0; row < 12; row++) // row
            {
                for (int column = 0; column < 8; column++)  // column
                {
                    int index = row * 8 + column+1;
                    var optionList = fcodeTable.FLASHcode.GetOptionsByPosition(index);
                    // Positions with null or empty option lists are skipped.
                    if (optionList != null && optionList.Count > 0)
                    {
                        optionslist.AddRange(optionList);
                    }
                }
            }
        }

        public OptionsCollection GetUsedOptionsPerRecord(IRecord record)
        {
            OptionsCollection usedOptions = new OptionsCollection();

            foreach (var option in optionslist)
            {
                var optionIDString = option.OptionID.ToString();

                // Rules are tried in order. The first rule that applies to the record and returns
                // true marks the option as used, and the break skips that option's remaining
                // rules.
                foreach (var constraint in option.IsOptionUsed)
                {
                    var instance = new FeatureSetConstraints();

                    if (CanExecute(instance, record, constraint, optionIDString) && Execute(instance, constraint, record.Document))
                    {
                        // An option id is added at most once, compared by its resource id string.
                        if (usedOptions.OptionsList.Find(t => t.OptionID.ResourceID == optionIDString) == null)
                        {
                            OptionDesItem optionDesItem = new OptionDesItem(string.Empty, new ASTRO_OptionIDDefinition(optionIDString), Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ASTRO);
                            usedOptions.OptionsList.Add(optionDesItem);
                        }

                        break;
                    }
                }
            }

            return usedOptions;
        }

        public List<string> GetMessageForMismatchedOptions(IRecord record, List<ASTRO_OptionIDs> mismatchedOptionIds)
        {
            List<String> messages = new List<string>();

            foreach (var option in optionslist)
            {
                foreach (var constraint in option.IsOptionUsed)
                {
                    // Each rule gets a fresh instance, so one rule run's messages are not mixed
                    // with another's.
                    var instance = new FeatureSetConstraints();

                    if (mismatchedOptionIds.Contains(option.OptionID))
                    {
                        if (CanExecute(instance, record, constraint, option.OptionID.ToString()))
                        {
                            // The rule's boolean result is ignored here. Only what it left in the
                            // instance's repository is collected.
                            Execute(instance, constraint, record.Document);
                            messages.AddRange(instance.MsgRepository.RetrieveOptionMismatchMessage());
                        }
                    }
                }
            }

            return messages;
        }

        private bool CanExecute(FeatureSetConstraints instance, IRecord record, OptionGatingConstraint constraint, string optionID)
        {
            if (constraint == null)
                return false;

            // Options in the supported set are never evaluated by either public method.
            if (_supportedOptions.Contains(optionID))
                return false;

            MustHaveSetsAttribute[] attrs = null;

            // Each rule method's attributes are read by reflection once per calculator and then
            // reused.
            if (_attributeCache.ContainsKey(constraint.Method.Name))
            {
                attrs = _attributeCache[constraint.Method.Name];
            }
            else
            {
                attrs = constraint.Method.GetCustomAttributes(typeof(MustHaveSetsAttribute), false) as MustHaveSetsAttribute[];

                _attributeCache.Add(constraint.Method.Name, attrs);
            }

            if (attrs == null)
                throw new Exception();

            // A rule with no MustHaveSets attribute never applies. Otherwise any listed set name
            // equal to the record's set name qualifies, but only when that set is multirecord.
            if (attrs.Length > 0)
            {
                string recSetName = record.RecSet.Name;

                foreach (MustHaveSetsAttribute attr in attrs)
                {
                    if (recSetName == attr.RecSetName && record.RecSet.RecSetType == SetType.multirecord)
                    {
                        // Binding happens only on success, because Execute reads the record and
                        // option id from this instance.
                        instance.SetCurRecord(record);
                        instance.SetCurOptionID(optionID);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the rule on the given instance rather than on the object it was bound to, so that it
        /// reads that instance's record and option id and its messages land in that instance.
        /// </summary>
        private bool Execute(FeatureSetConstraints instance, OptionGatingConstraint constraint, IBLDocument doc)
        {
            return ((OptionGatingConstraint)constraint.Method.CreateDelegate(typeof(OptionGatingConstraint), instance))(instance);
        }

    }

    /// <summary>
    /// AllowMultiple lets one rule name several record sets, and matching any one of them is
    /// enough.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class MustHaveSetsAttribute : Attribute
    {
        public MustHaveSetsAttribute(string recsetName)
        {
            this.RecSetName = recsetName;
        }

        public string RecSetName { get; set; }
    }
}
