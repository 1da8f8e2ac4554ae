// Stand-in for the host program: the bit layouts of its compiled option code.
// A byte offset k (1-based) is byte k-1; a bit offset counts from the least significant bit, and a
// multi-bit field extends from that bit towards the lower bits.
using System;

namespace BL.Compile.Core.Ish.Layouts
{
    public enum MaskApplication
    {
        Field,
        ShiftRight,
        And
    }

    public class IntMask
    {
        public IntMask(int bitOffset, int bitSize)
        {
            BitOffset = bitOffset;
            BitSize = bitSize;
        }

        /// <summary>The field's most significant bit.</summary>
        public int BitOffset { get; private set; }
        public int BitSize { get; private set; }

        /// <summary>The field's value within the given byte; every mode yields that same number.</summary>
        public int Apply(int value, MaskApplication how)
        {
            return (value >> (BitOffset - BitSize + 1)) & ((1 << BitSize) - 1);
        }
    }

    public class FieldLayout
    {
        public FieldLayout(string name, int offset)
        {
            Name = name;
            Offset = offset;
        }

        public string Name { get; private set; }
        public int Offset { get; private set; }
    }

    public class BoolFieldLayout : FieldLayout
    {
        public BoolFieldLayout(string name, int byteOffset, int bitOffset)
            : base(name, byteOffset)
        {
            Mask = new IntMask(bitOffset, 1);
        }

        public int BitOffset
        {
            get { return Mask.BitOffset; }
        }

        public IntMask Mask { get; private set; }
    }

    public class IntFieldLayout : FieldLayout
    {
        public IntFieldLayout(string name, TypeCode type, int byteOffset, int bitOffset, int bitSize)
            : base(name, byteOffset)
        {
            Mask = new IntMask(bitOffset, bitSize);
        }

        public IntMask Mask { get; private set; }
    }
}
