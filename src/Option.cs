/*
 * Describes one selectable option and where it sits in a packed record. Each constructor takes a
 * name and an option ID, and most also take a field layout from which the description, a bit
 * position and a mask are derived. Boolean layouts fix the bits value at 1, while integer layouts
 * take it from the caller, and either kind may carry gating constraints. The byte and bit offset
 * properties read the stored layout again rather than the cached position.
 */
using System.Collections.Generic;

using BL.Compile.Core.Ish.Layouts;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.ModelTiering.Special {
    public class Option {
        string name;
        string description;
        int position;
        int displayOrder;
        int bitsValue;
        int[] positionArray;

        string optionFieldName;
        IntMask mask;
        FieldLayout layout;
        List<OptionGatingConstraint> gatingConstraints;

        private ASTRO_OptionIDs optionID;
        /// <summary>
        /// Builds an option from a ready-made position with no layout, mask, display order or
        /// constraints. BitOffset and ByteOffset then throw, because the null layout matches
        /// neither supported type.
        /// </summary>
        internal Option(string name, string desc, int fcodePos, ASTRO_OptionIDs optionID) {
            this.name = name;
            description = desc;
            position = fcodePos;
            positionArray = null;
            mask = null;
            this.optionID = optionID;
        }
        internal Option(string name, int dispOrder, string field, FieldLayout fldLayout, ASTRO_OptionIDs optionID) {
            this.name = name;
            description = fldLayout.Name;
            // A bit position is Offset times eight minus BitOffset; for example, Offset 3 and
            // BitOffset 2 give 22. A layout that is not a BoolFieldLayout makes the cast null, so
            // this line throws.
            position = (fldLayout as BoolFieldLayout).Offset * 8 - (fldLayout as BoolFieldLayout).BitOffset;
            displayOrder = dispOrder;
            bitsValue = 1;
            optionFieldName = field;
            positionArray = null;
            mask = (fldLayout as BoolFieldLayout).Mask;
            // This overload leaves the list null rather than empty, so readers of IsOptionUsed can
            // get no list at all.
            gatingConstraints = null;
            layout = fldLayout;
            this.optionID = optionID;
        }

        internal Option(string name, int dispOrder, string field, FieldLayout fldLayout, OptionGatingConstraint optionGate, ASTRO_OptionIDs optionID) {
            this.name = name;
            description = fldLayout.Name;
            position = (fldLayout as BoolFieldLayout).Offset * 8 - (fldLayout as BoolFieldLayout).BitOffset;
            displayOrder = dispOrder;
            bitsValue = 1;
            optionFieldName = field;
            positionArray = null;
            mask = (fldLayout as BoolFieldLayout).Mask;
            // A null gate yields an empty list rather than null, so the constraints can be
            // enumerated directly.
            if (optionGate != null) {
                gatingConstraints = new List<OptionGatingConstraint> { optionGate };
            } else {
                gatingConstraints = new List<OptionGatingConstraint>();
            }
            layout = fldLayout;
            this.optionID = optionID;
        }

        internal Option(string name, int dispOrder, string field, FieldLayout fldLayout, List<OptionGatingConstraint> optionGates, ASTRO_OptionIDs optionID) {
            this.name = name;
            description = fldLayout.Name;
            position = (fldLayout as BoolFieldLayout).Offset * 8 - (fldLayout as BoolFieldLayout).BitOffset;
            displayOrder = dispOrder;
            bitsValue = 1;
            optionFieldName = field;
            positionArray = null;
            mask = (fldLayout as BoolFieldLayout).Mask;
            // Stores a reference to the caller's list, so later changes to that list show through
            // IsOptionUsed, and a null argument stays null.
            gatingConstraints = optionGates;
            layout = fldLayout;
            this.optionID = optionID;
        }

        internal Option(string name, int dispOrder, int bitsVal, string field, FieldLayout fldLayout, OptionGatingConstraint optionGate, ASTRO_OptionIDs optionID) {
            this.name = name;
            description = fldLayout.Name;
            // Uses the same position rule as the boolean case, but the bit offset comes from the
            // integer layout's mask. A layout that is not an IntFieldLayout throws here.
            position = (fldLayout as IntFieldLayout).Offset * 8 - (fldLayout as IntFieldLayout).Mask.BitOffset; 
            displayOrder = dispOrder;
            bitsValue = bitsVal;
            optionFieldName = field;
            positionArray = null;
            mask = (fldLayout as IntFieldLayout).Mask;
            // The gate becomes the only item of a new list with no null branch, so a null gate is
            // stored as a list item.
            gatingConstraints = new List<OptionGatingConstraint> { optionGate };
            layout = fldLayout;
            this.optionID = optionID;
        }
        internal Option(string name, int dispOrder, int bitsVal, string field, FieldLayout fldLayout, ASTRO_OptionIDs optionID) {
            this.name = name;
            description = fldLayout.Name;
            position = (fldLayout as IntFieldLayout).Offset * 8 - (fldLayout as IntFieldLayout).Mask.BitOffset; 
            displayOrder = dispOrder;
            bitsValue = bitsVal;
            optionFieldName = field;
            positionArray = null;
            mask = (fldLayout as IntFieldLayout).Mask;
            gatingConstraints = null;
            layout = fldLayout;
            this.optionID = optionID;
        }

        /// <summary>
        /// Joins name and description with a hyphen. For layout-built options the description is
        /// the layout's Name.
        /// </summary>
        public override string ToString() {
            return name + "-" + description;
        }

        public string Name {
            get { return name; }
        }
        public string Description {
            get { return description; }
        }
        internal int Position {
            get { return position; }
        }
        internal int BitsValue {
            get { return bitsValue; }
        }
        internal int DisplayOrder {
            get { return displayOrder; }
        }
        public string OptionFieldName {
            get { return optionFieldName; }
        }
        internal int[] PositionArray {
            get { return positionArray; }
        }
        internal IntMask Mask {
            get { return mask; }
        }

        /// <summary>
        /// Exposes the gating constraints, which are null, empty or filled depending on the
        /// constructor used. The setter replaces the whole list.
        /// </summary>
        internal List<OptionGatingConstraint> IsOptionUsed {
            get { return gatingConstraints; }
            set { gatingConstraints = value; }
        }

        /// <summary>
        /// Reads the bit offset from the stored layout on every call, taking it from the boolean
        /// layout directly or from the integer layout's mask. Any other layout, including the null
        /// one left by the position-only constructor, throws.
        /// </summary>
        internal int BitOffset {
            get {
                if (layout is BoolFieldLayout)
                    return (layout as BoolFieldLayout).BitOffset;
                else if (layout is IntFieldLayout)
                    return (layout as IntFieldLayout).Mask.BitOffset;
                else
                    throw new System.NotImplementedException("Option_Layout_Type_Not_Supported");
            }
        }
        /// <summary>
        /// Returns the layout's Offset through the FieldLayout base for either supported type, and
        /// throws the same way for other or missing layouts.
        /// </summary>
        internal int ByteOffset {
            get {
                if (layout is BoolFieldLayout)
                    return ((FieldLayout)(layout as BoolFieldLayout)).Offset;
                else if (layout is IntFieldLayout)
                    return ((FieldLayout)(layout as IntFieldLayout)).Offset;
                else
                    throw new System.NotImplementedException("Option_Layout_Type_Not_Supported");
            }
        }

        /// <summary>
        /// Unlike the other fields, the option ID has a setter, so it can be reassigned after
        /// construction.
        /// </summary>
        public ASTRO_OptionIDs OptionID {
            get {
                return optionID;
            }
            set {
                optionID = value;
            }
        }
    }
}
