namespace Sybase.EvmeLin.DbgControls
{
    // Where a variable lives: GenerateVariable's scope and IDbgValue.Scope (0: take the caller's).
    public static class VariableCategory
    {
        public const int VAR_CATEGORY_UNDEFINED = 0;
        public const int VAR_CATEGORY_GLOBAL = 1;
        public const int VAR_CATEGORY_SHARED = 2;
        public const int VAR_CATEGORY_LOCAL = 3;
        public const int VAR_CATEGORY_THIS = 4;
        public const int VAR_CATEGORY_PARENT = 5;
        public const int VAR_CATEGORY_EXPR_EVALUATION = 6;
    }

    // IDbgValue.Category: the kind of native variable that stands for the value.
    public static class SybVarCat
    {
        public const int VC_SIMPLE = 0;
        public const int VC_OBJECT = 1;
        public const int VC_ARRAY = 2;
        public const int VC_DYNAMIC = 3;
        public const int VC_SHARED = 4;
    }

    // IDbgValue.SymType: ST_PBX marks an extension object, shown even without a name.
    public static class SimpType
    {
        public const int ST_PBX = 1000;
    }

    // A native breakpoint's state: set in the engine, or removed (a new one is made on the next add).
    public static class BreakpointState
    {
        public const int STUP = 0;
        public const int STDOWN = 1;
    }
}
