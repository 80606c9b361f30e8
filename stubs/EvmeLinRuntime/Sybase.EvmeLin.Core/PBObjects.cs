// Stand-in for the application runtime (assembly Sybase.EvmeLin.Core): the system classes that compiled
// PB objects derive from, and the attributes and tokens that describe them to reflection.
using System;

namespace Sybase.EvmeLin
{
    [PBSystem]
    public class PBNonVisualObject { }

    [PBSystem]
    public class PBStructure
    {
        public bool Null { get; set; }
    }

    [PBSystem]
    public class PBResultSet { }

    // Marks a system class (the root of a user object's inheritance)
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class PBSystemAttribute : Attribute { }

    public enum PBModifier { Public, Protected, Private }

    // A user function: its name in the PB source and its access
    [AttributeUsage(AttributeTargets.Method)]
    public class PBFunctionAttribute : Attribute
    {
        public string OriginalName { get; set; }
        public PBModifier Modifier { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PBEventAttribute : Attribute { }

    public enum PBEventTokens { None, Activate, Deactivate, CanBePooled }

    // The system event that a user event is mapped to
    [AttributeUsage(AttributeTargets.Method)]
    public class PBEventTokenAttribute : Attribute
    {
        public PBEventTokenAttribute(PBEventTokens eventToken) { EventToken = eventToken; }
        public PBEventTokens EventToken { get; private set; }
    }

    // Describes a PB array: its element type and, for a bounded array, lower and upper bound per dimension
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field)]
    public class PBArrayAttribute : Attribute
    {
        private readonly int[] _bounds;

        public PBArrayAttribute(Type elementType, params int[] bounds)
        {
            ElementType = elementType;
            _bounds = bounds;
        }

        public Type ElementType { get; private set; }
        public bool Bounded { get { return _bounds.Length > 0; } }
        public int Rank { get { return Math.Max(1, _bounds.Length / 2); } }
        public int getLowerBound(int dimension) { return _bounds[2 * dimension]; }
        public int getUpperBound(int dimension) { return _bounds[2 * dimension + 1]; }
    }

    public static class Globals
    {
        public static readonly PBEventTokens lib_ACTIVATE = PBEventTokens.Activate;
        public static readonly PBEventTokens lib_DEACTIVATE = PBEventTokens.Deactivate;
        public static readonly PBEventTokens lib_CANBEPOOLED = PBEventTokens.CanBePooled;
    }
}
