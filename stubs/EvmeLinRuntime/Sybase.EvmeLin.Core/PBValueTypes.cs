// Stand-in for the application runtime (assembly Sybase.EvmeLin.Core): the PB value types that compiled
// applications and the generated web services use. Only the conversions that the web-service generator's
// emitted code and the sample application call are written; the other value types are bare markers.
using System;

namespace Sybase.EvmeLin
{
    // Marks a PB value type
    public interface IPBPrimitive { }

    // Marks the wrapper of a PB enumerated type; the enum itself has the wrapper's name less "Value"
    public interface IPBEnum { }

    public struct PBString : IPBPrimitive
    {
        private string _value;
        public static implicit operator string(PBString v) { return v._value; }
        public static implicit operator PBString(string v) { return new PBString { _value = v }; }
        public override string ToString() { return _value; }
    }

    public struct PBLong : IPBPrimitive
    {
        private int _value;
        public static implicit operator int(PBLong v) { return v._value; }
        public static implicit operator PBLong(int v) { return new PBLong { _value = v }; }
    }

    public struct PBDouble : IPBPrimitive
    {
        private double _value;
        public static implicit operator double(PBDouble v) { return v._value; }
        public static implicit operator PBDouble(double v) { return new PBDouble { _value = v }; }
    }

    public struct PBDate : IPBPrimitive
    {
        private DateTime _value;
        public static implicit operator DateTime(PBDate v) { return v._value; }
        public static explicit operator PBDate(DateTime v) { return new PBDate { _value = v.Date }; }
    }

    // Holds a value of any PB type
    public struct PBAny : IPBPrimitive
    {
        private object _value;
        public PBAny(object value) { _value = value; }
        public static explicit operator PBArray(PBAny v) { return (PBArray)v._value; }
    }

    public struct PBChar : IPBPrimitive { }
    public struct PBInt : IPBPrimitive { }
    public struct PBUInt : IPBPrimitive { }
    public struct PBULong : IPBPrimitive { }
    public struct PBLongLong : IPBPrimitive { }
    public struct PBULongLong : IPBPrimitive { }
    public struct PBDecimal : IPBPrimitive { }
    public struct PBReal : IPBPrimitive { }
    public struct PBBlob : IPBPrimitive { }
    public struct PBTime : IPBPrimitive { }
    public struct PBDateTime : IPBPrimitive { }
    public struct PBBoolean : IPBPrimitive { }
    public struct PBByte : IPBPrimitive { }
    public struct PBSByte : IPBPrimitive { }

    // A PB system enumerated type and its wrapper
    public enum PBAlignment { Left, Center, Right, Justify }

    public struct PBAlignmentValue : IPBEnum
    {
        private PBAlignment _value;
        public static implicit operator PBAlignmentValue(PBAlignment v) { return new PBAlignmentValue { _value = v }; }
        public static explicit operator PBAlignment(PBAlignmentValue v) { return v._value; }
    }
}
