/*
 * Two small mutable flag sets, one backed by an int and one by a long, whose indexer takes a bit
 * mask rather than a bit position.
 */
namespace TelsaNex.OSSkin {
    internal struct IntFlags {
        private int value;
        public IntFlags(int initial) { value = initial; }
        public int Value { get { return value; } set { this.value = value; } }
        /// <summary>
        /// Reading is true when any bit of the mask is set (mask 6 reads true if bit 1 or bit 2 is
        /// on); writing true ORs the mask in, and writing false clears all of its bits.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public bool this[int index] { get { return (value & index) != 0; } set { if (value) this.value |= index; else this.value &= ~index; } }
    }
    internal struct LongFlags {
        private long value;
        public LongFlags(int initial) { value = initial; }
        public long Value { get { return value; } set { this.value = value; } }
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public bool this[long index] { get { return (value & index) != 0; } set { if (value) this.value |= index; else this.value &= ~index; } }
    }
}
