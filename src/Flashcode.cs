using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.ModelTiering.Special
{
    /// <summary>
    /// The options of one option-code table, each at its position in the code. An ordered table
    /// lists its options by display order, any other in the order they were added.
    /// </summary>
    public class Flashcode : IEnumerable<Option>
    {
        private readonly List<Option> options = new List<Option>();
        private readonly bool ordered;

        public Flashcode(ProductFamily productFamily)
            : this(false)
        {
        }

        public Flashcode(bool ordered)
        {
            this.ordered = ordered;
        }

        public void Add(Option option)
        {
            options.Add(option);
        }

        /// <summary>
        /// The options whose field starts at the position, or null when none does.
        /// </summary>
        public IList<Option> GetOptionsByPosition(int position)
        {
            List<Option> found = options.Where(option => option.Position == position).ToList();
            return found.Count == 0 ? null : found;
        }

        /// <summary>
        /// Same as GetOptionsByPosition, with the position given as a layout's 1-based byte offset
        /// and its bit offset from the least significant bit.
        /// </summary>
        public IList<Option> GetOptionsByOffset(int bytePos, int bitPos)
        {
            return GetOptionsByPosition(bytePos * 8 - bitPos);
        }

        public Option GetOptionByName(string name)
        {
            return options.FirstOrDefault(option => option.Name == name);
        }

        public void Clear()
        {
            options.Clear();
        }

        public IEnumerator<Option> GetEnumerator()
        {
            return (ordered ? options.OrderBy(option => option.DisplayOrder) : options.AsEnumerable()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
