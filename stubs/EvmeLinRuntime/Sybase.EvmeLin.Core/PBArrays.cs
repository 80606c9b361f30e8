// Stand-in for the application runtime (assembly Sybase.EvmeLin.Core): PB arrays, one-dimensional,
// indexed from their lower bound (1 for an unbounded array, which grows when an element past its end is set).
using System;
using System.Collections.Generic;

namespace Sybase.EvmeLin
{
    public abstract class PBArray
    {
        public class ArrayBounds
        {
            internal readonly int[] Bounds;    // lower and upper bound
            public ArrayBounds(int[] bounds) { Bounds = bounds; }
        }

        private readonly Type _elementType;
        private readonly int _lower = 1;
        private readonly bool _bounded;
        private readonly List<object> _items = new List<object>();

        public bool Null { get; set; }

        protected PBArray(Type elementType, ArrayBounds bounds)
        {
            _elementType = elementType;
            if (bounds == null)
                return;
            _bounded = true;
            _lower = bounds.Bounds[0];
            for (int i = bounds.Bounds[0]; i <= bounds.Bounds[1]; i++)
                _items.Add(NewElement());
        }

        public int GetSize() { return _items.Count; }

        public int GetLowerBound(int dimension) { return _lower; }

        public object this[int index]
        {
            get { return _items[index - _lower]; }
            set
            {
                int i = index - _lower;
                if (i < 0 || (_bounded && i >= _items.Count))
                    throw new IndexOutOfRangeException("Array boundary exceeded");
                while (_items.Count <= i)
                    _items.Add(NewElement());
                _items[i] = value;
                Null = false;
            }
        }

        public void AssignFrom(PBArray source)
        {
            _items.Clear();
            _items.AddRange(source._items);
            Null = source.Null;
        }

        private object NewElement()
        {
            return _elementType.IsValueType ? Activator.CreateInstance(_elementType) : null;
        }
    }

    public class PBUnboundedArray : PBArray
    {
        public PBUnboundedArray(Type elementType) : base(elementType, null) { }
    }

    public class PBBoundedArray : PBArray
    {
        public PBBoundedArray(Type elementType, ArrayBounds bounds) : base(elementType, bounds) { }
    }

    public class PBUnboundedIntArray : PBUnboundedArray { public PBUnboundedIntArray() : base(typeof(PBInt)) { } }
    public class PBUnboundedUIntArray : PBUnboundedArray { public PBUnboundedUIntArray() : base(typeof(PBUInt)) { } }
    public class PBUnboundedLongArray : PBUnboundedArray { public PBUnboundedLongArray() : base(typeof(PBLong)) { } }
    public class PBUnboundedULongArray : PBUnboundedArray { public PBUnboundedULongArray() : base(typeof(PBULong)) { } }
    public class PBUnboundedLongLongArray : PBUnboundedArray { public PBUnboundedLongLongArray() : base(typeof(PBLongLong)) { } }
    public class PBUnboundedULongLongArray : PBUnboundedArray { public PBUnboundedULongLongArray() : base(typeof(PBULongLong)) { } }
    public class PBUnboundedByteArray : PBUnboundedArray { public PBUnboundedByteArray() : base(typeof(PBByte)) { } }
    public class PBUnboundedSByteArray : PBUnboundedArray { public PBUnboundedSByteArray() : base(typeof(PBSByte)) { } }
    public class PBUnboundedBooleanArray : PBUnboundedArray { public PBUnboundedBooleanArray() : base(typeof(PBBoolean)) { } }
    public class PBUnboundedRealArray : PBUnboundedArray { public PBUnboundedRealArray() : base(typeof(PBReal)) { } }
    public class PBUnboundedDoubleArray : PBUnboundedArray { public PBUnboundedDoubleArray() : base(typeof(PBDouble)) { } }
    public class PBUnboundedDecimalArray : PBUnboundedArray { public PBUnboundedDecimalArray() : base(typeof(PBDecimal)) { } }
    public class PBUnboundedCharArray : PBUnboundedArray { public PBUnboundedCharArray() : base(typeof(PBChar)) { } }
    public class PBUnboundedStringArray : PBUnboundedArray { public PBUnboundedStringArray() : base(typeof(PBString)) { } }
    public class PBUnboundedDateArray : PBUnboundedArray { public PBUnboundedDateArray() : base(typeof(PBDate)) { } }
    public class PBUnboundedTimeArray : PBUnboundedArray { public PBUnboundedTimeArray() : base(typeof(PBTime)) { } }
    public class PBUnboundedDateTimeArray : PBUnboundedArray { public PBUnboundedDateTimeArray() : base(typeof(PBDateTime)) { } }
    public class PBUnboundedAnyArray : PBUnboundedArray { public PBUnboundedAnyArray() : base(typeof(PBAny)) { } }
    public class PBUnboundedBlobArray : PBUnboundedArray { public PBUnboundedBlobArray() : base(typeof(PBBlob)) { } }

    public class PBBoundedIntArray : PBBoundedArray { public PBBoundedIntArray(ArrayBounds b) : base(typeof(PBInt), b) { } }
    public class PBBoundedUIntArray : PBBoundedArray { public PBBoundedUIntArray(ArrayBounds b) : base(typeof(PBUInt), b) { } }
    public class PBBoundedLongArray : PBBoundedArray { public PBBoundedLongArray(ArrayBounds b) : base(typeof(PBLong), b) { } }
    public class PBBoundedULongArray : PBBoundedArray { public PBBoundedULongArray(ArrayBounds b) : base(typeof(PBULong), b) { } }
    public class PBBoundedLongLongArray : PBBoundedArray { public PBBoundedLongLongArray(ArrayBounds b) : base(typeof(PBLongLong), b) { } }
    public class PBBoundedULongLongArray : PBBoundedArray { public PBBoundedULongLongArray(ArrayBounds b) : base(typeof(PBULongLong), b) { } }
    public class PBBoundedByteArray : PBBoundedArray { public PBBoundedByteArray(ArrayBounds b) : base(typeof(PBByte), b) { } }
    public class PBBoundedSByteArray : PBBoundedArray { public PBBoundedSByteArray(ArrayBounds b) : base(typeof(PBSByte), b) { } }
    public class PBBoundedBooleanArray : PBBoundedArray { public PBBoundedBooleanArray(ArrayBounds b) : base(typeof(PBBoolean), b) { } }
    public class PBBoundedRealArray : PBBoundedArray { public PBBoundedRealArray(ArrayBounds b) : base(typeof(PBReal), b) { } }
    public class PBBoundedDoubleArray : PBBoundedArray { public PBBoundedDoubleArray(ArrayBounds b) : base(typeof(PBDouble), b) { } }
    public class PBBoundedDecimalArray : PBBoundedArray { public PBBoundedDecimalArray(ArrayBounds b) : base(typeof(PBDecimal), b) { } }
    public class PBBoundedCharArray : PBBoundedArray { public PBBoundedCharArray(ArrayBounds b) : base(typeof(PBChar), b) { } }
    public class PBBoundedStringArray : PBBoundedArray { public PBBoundedStringArray(ArrayBounds b) : base(typeof(PBString), b) { } }
    public class PBBoundedDateArray : PBBoundedArray { public PBBoundedDateArray(ArrayBounds b) : base(typeof(PBDate), b) { } }
    public class PBBoundedTimeArray : PBBoundedArray { public PBBoundedTimeArray(ArrayBounds b) : base(typeof(PBTime), b) { } }
    public class PBBoundedDateTimeArray : PBBoundedArray { public PBBoundedDateTimeArray(ArrayBounds b) : base(typeof(PBDateTime), b) { } }
    public class PBBoundedAnyArray : PBBoundedArray { public PBBoundedAnyArray(ArrayBounds b) : base(typeof(PBAny), b) { } }
    public class PBBoundedBlobArray : PBBoundedArray { public PBBoundedBlobArray(ArrayBounds b) : base(typeof(PBBlob), b) { } }
}
