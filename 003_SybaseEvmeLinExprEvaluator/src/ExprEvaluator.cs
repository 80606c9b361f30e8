namespace Sybase.EvmeLin.ExprEvaluator
{
    /// <summary>
    /// The interface that expression evaluation provides to consumer.
    /// External data should be populated by establish a link betn
    /// consumer function and GetValueFromIDHandle.
    /// </summary>
    public interface IExprEvaluate
    {
        void SetCallBack(GetValueFromIDHandle hnd);
        bool Parse(string e);
        object Evaluate();
        bool IsVariable();
    }

    /// <summary>
    /// ID kind
    /// </summary>
    public enum IdentifierKind
    {
        IK_VAR,
        IK_TYPE
    }
    /// <summary>
    /// Kind of func call declaration
    /// </summary>
    public enum FunctionCallKeyword
    {
        FCK_FUNCTION,
        FCK_EVENT,
        FCK_TRIGGER,
        FCK_POST,
        FCK_STATIC,
        FCK_DYNAMIC
    }
    /// <summary>
    /// Kind of literal
    /// </summary>
    public enum LiteralType
    {
        LT_INTEGER,
        LT_LONG,
        LT_FLOAT,
        LT_DOUBLE,
        LT_LONGLONG,
        LT_DECIMAL,
        LT_DOUBLEQUOTESTRING,
        LT_SINGLEQUOTESTRING,
        LT_BOOL,
        LT_DATE,
        LT_TIME
    }

    /// <summary>
    /// Unary operator types
    /// </summary>
    public enum UnaryOperator
    {
        UO_PLUS,
        UO_DASH,
        UO_NOT
    }
    /// <summary>
    /// simple term op types
    /// </summary>
    public enum OpType
    {
        OE_SBYTE,
        OE_BYTE,
        OE_CHAR,
        OE_SHORT,
        OE_USHORT,
        OE_INT,
        OE_UINT,
        OE_LONG,
        OE_ULONG,
        OE_FLOAT,
        OE_DOUBLE,
        OE_DECIMAL,
        OE_BOOL,
        OE_STRING,
        OE_CLASS
    };

    public delegate bool GetValueFromIDHandle(ref ExprField ef);

}
