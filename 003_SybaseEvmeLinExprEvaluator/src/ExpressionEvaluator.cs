/*
 * Builds expression trees whose leaves and member chains are resolved through the static
 * ExprEvaluate._hnd, while literals and operators are computed on the spot. Each node's calculate
 * fills an ExprField with a name, a scope flag, a lookup kind (variable, array or function) and
 * any evaluated indexes or arguments. It passes that field by reference to _hnd. On true, the
 * field's _value is the result; on false, a DotNetTypeException naming the entry is thrown.
 * getPreField lets a parent node take a child's filled field rather than its bare value. That is
 * how ExprDot hands the left side's _dummy to the right side, and how ExprArray and
 * ExprFunctionCall take their base's name and scope.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Sybase.EvmeLin.ExprEvaluator;

/// <summary>
/// Lookup request and reply passed by reference to ExprEvaluate._hnd: nodes fill in the name,
/// scope, kind and any indexes or arguments, and read _value as the result only after a true
/// return.
/// </summary>
public class ExprField
{
	/// <summary>
	/// Single name to look up: one segment of a dotted name, a function name, or, for literal and
	/// operator nodes, the text of their value.
	/// </summary>
	public string _name;

	public bool _inGlobalScope;

	/// <summary>
	/// Read back as the node's result only after _hnd returns true.
	/// </summary>
	public object _value;

	/// <summary>
	/// Chooses the lookup kind: FT_VAR for names, FT_ARRAY when _index holds subscripts,
	/// FT_FUNCTION when _argulist holds arguments.
	/// </summary>
	public ExprFieldType _type;

	/// <summary>
	/// Context carried from the left side of a dot, or from an owner, into the next lookup; the
	/// nodes here only copy it from one field to the next.
	/// </summary>
	public object _dummy;

	/// <summary>
	/// Text of the object a function is called on, taken from its ToString, or null for a call with
	/// no object.
	/// </summary>
	public string _classObj;

	/// <summary>
	/// Subscript values, already evaluated, in source order.
	/// </summary>
	public List<object> _index = new List<object>();

	/// <summary>
	/// Argument values in call order; each holds the evaluated value, so a by-reference argument
	/// passes no reference through this list.
	/// </summary>
	public List<object> _argulist = new List<object>();
}

/// <summary>
/// Integer codes naming token kinds; keyword tokens carry the LITERAL_ prefix and operator tokens
/// are named after their symbols.
/// </summary>
public class ExprTokenTypes
{
	public const int EOF = 1;

	public const int NULL_TREE_LOOKAHEAD = 3;

	public const int IDENTIFIER = 4;

	public const int LITERAL_system = 5;

	public const int LITERAL_type = 6;

	public const int DOT = 7;

	public const int LBRAC = 8;

	public const int RBRAC = 9;

	public const int COMMA = 10;

	public const int ENUM_TOKEN = 11;

	public const int LPAREN = 12;

	public const int RPAREN = 13;

	public const int COLONCOLON = 14;

	public const int LITERAL_super = 15;

	public const int LITERAL_function = 16;

	public const int LITERAL_event = 17;

	public const int LITERAL_trigger = 18;

	public const int LITERAL_post = 19;

	public const int LITERAL_static = 20;

	public const int LITERAL_dynamic = 21;

	public const int LITERAL_ref = 22;

	public const int PLUSPLUS = 23;

	public const int DASHDASH = 24;

	public const int EQUAL = 25;

	public const int PLUSEQUAL = 26;

	public const int DASHEQUAL = 27;

	public const int STAREQUAL = 28;

	public const int SLASHEQUAL = 29;

	public const int CARETEQUAL = 30;

	public const int LITERAL_or = 31;

	public const int LITERAL_and = 32;

	public const int LITERAL_not = 33;

	public const int NEQ = 34;

	public const int GT = 35;

	public const int LT_ = 36;

	public const int GE = 37;

	public const int LE = 38;

	public const int PLUS = 39;

	public const int DASH = 40;

	public const int STAR = 41;

	public const int SLASH = 42;

	public const int CARET = 43;

	public const int INT_TOKEN = 44;

	public const int LONG_TOKEN = 45;

	public const int FLOAT_TOKEN = 46;

	public const int DOUBLE_TOKEN = 47;

	public const int LONGLONG_TOKEN = 48;

	public const int DECIMAL_TOKEN = 49;

	public const int LITERAL_true = 50;

	public const int LITERAL_false = 51;

	public const int TIME_TOKEN = 52;

	public const int DATE_TOKEN = 53;

	public const int STRING_TOKEN = 54;

	public const int SQ_STRING_TOKEN = 55;

	public const int LCURLY = 56;

	public const int RCURLY = 57;

	public const int LITERAL_parent = 58;

	public const int LITERAL_this = 59;

	public const int LITERAL_close = 60;

	public const int LITERAL_open = 61;

	public const int LITERAL_update = 62;

	public const int LITERAL_describe = 63;

	public const int LITERAL_create = 64;

	public const int BACKQUOTE = 65;

	public const int LITERAL_alias = 66;

	public const int LITERAL_autoinstantiate = 67;

	public const int LITERAL_call = 68;

	public const int LITERAL_case = 69;

	public const int LITERAL_catch = 70;

	public const int LITERAL_choose = 71;

	public const int LITERAL_commit = 72;

	public const int LITERAL_connect = 73;

	public const int LITERAL_constant = 74;

	public const int LITERAL_continue = 75;

	public const int LITERAL_cursor = 76;

	public const int LITERAL_declare = 77;

	public const int LITERAL_delete = 78;

	public const int LITERAL_descriptor = 79;

	public const int LITERAL_destroy = 80;

	public const int LITERAL_disconnect = 81;

	public const int LITERAL_do = 82;

	public const int LITERAL_else = 83;

	public const int LITERAL_elseif = 84;

	public const int LITERAL_end = 85;

	public const int LITERAL_enumerated = 86;

	public const int LITERAL_execute = 87;

	public const int LITERAL_exit = 88;

	public const int LITERAL_external = 89;

	public const int LITERAL_fetch = 90;

	public const int LITERAL_finally = 91;

	public const int LITERAL_first = 92;

	public const int LITERAL_for = 93;

	public const int LITERAL_forward = 94;

	public const int LITERAL_from = 95;

	public const int LITERAL_global = 96;

	public const int LITERAL_goto = 97;

	public const int LITERAL_halt = 98;

	public const int LITERAL_if = 99;

	public const int LITERAL_immediate = 100;

	public const int LITERAL_indirect = 101;

	public const int LITERAL_insert = 102;

	public const int LITERAL_into = 103;

	public const int LITERAL_intrinsic = 104;

	public const int LITERAL_is = 105;

	public const int LITERAL_last = 106;

	public const int LITERAL_library = 107;

	public const int LITERAL_loop = 108;

	public const int LITERAL_next = 109;

	public const int LITERAL_of = 110;

	public const int LITERAL_on = 111;

	public const int LITERAL_prepare = 112;

	public const int LITERAL_prior = 113;

	public const int LITERAL_private = 114;

	public const int LITERAL_privateread = 115;

	public const int LITERAL_privatewrite = 116;

	public const int LITERAL_procedure = 117;

	public const int LITERAL_protected = 118;

	public const int LITERAL_protectedread = 119;

	public const int LITERAL_protectedwrite = 120;

	public const int LITERAL_prototypes = 121;

	public const int LITERAL_public = 122;

	public const int LITERAL_readonly = 123;

	public const int LITERAL_return = 124;

	public const int LITERAL_rollback = 125;

	public const int LITERAL_rpcfunc = 126;

	public const int LITERAL_select = 127;

	public const int LITERAL_selectblob = 128;

	public const int LITERAL_shared = 129;

	public const int LITERAL_step = 130;

	public const int LITERAL_subroutine = 131;

	public const int LITERAL_systemread = 132;

	public const int LITERAL_systemwrite = 133;

	public const int LITERAL_then = 134;

	public const int LITERAL_throw = 135;

	public const int LITERAL_throws = 136;

	public const int LITERAL_to = 137;

	public const int LITERAL_try = 138;

	public const int LITERAL_until = 139;

	public const int LITERAL_updateblob = 140;

	public const int LITERAL_using = 141;

	public const int LITERAL_variables = 142;

	public const int LITERAL_while = 143;

	public const int LITERAL_with = 144;

	public const int LITERAL_within = 145;

	public const int LITERAL_namespace = 146;

	public const int DOTDOT = 147;

	public const int ELLIPSIS = 148;

	public const int VERTVERT = 149;

	public const int COLON = 150;

	public const int BANG = 151;

	public const int SEMICOLON = 152;

	public const int AT = 153;

	public const int UNICODELETTER = 154;

	public const int StatementContinuation = 155;

	public const int WS_ = 156;

	public const int CLR = 157;

	public const int ENDCLR = 158;

	public const int CR = 159;

	public const int SRCBLOCK = 160;

	public const int SLComment = 161;

	public const int MLComment = 162;

	public const int STRING_WARP = 163;

	public const int Letter = 164;

	public const int Digit = 165;

	public const int Exponent = 166;

	public const int ESC = 167;

	public const int BRANCH1 = 168;

	public const int BRANCH2 = 169;

	public const int BRANCH3 = 170;

	public const int BRANCH4 = 171;
}

/// <summary>
/// Thrown by the calculate methods below when _hnd rejects a lookup, carrying the name that could
/// not be resolved.
/// </summary>
public class DotNetTypeException : Exception
{
	private string _typeName;

	public string TypeName
	{
		get
		{
			return _typeName;
		}
		set
		{
			_typeName = value;
		}
	}

	public DotNetTypeException(string typeName)
	{
		_typeName = typeName;
	}

	/// <summary>
	/// Only ToString reports the name; the base constructor gets no message, so Message keeps the
	/// default exception text.
	/// </summary>
	public override string ToString()
	{
		return $"The type {_typeName} belongs to dotnet";
	}
}

/// <summary>
/// Common base of every expression node: each can compute a value, say whether it is a variable,
/// and describe itself as a lookup field to a parent.
/// </summary>
public abstract class ExprExpression : ExprBase
{
	private bool _isLValue;

	/// <summary>
	/// Marks a node as the target of an assignment; composite nodes override the setter to push the
	/// flag down to their children and inherit this getter.
	/// </summary>
	public virtual bool IsLValue
	{
		get
		{
			return _isLValue;
		}
		set
		{
			_isLValue = value;
		}
	}

	public abstract override ExprNodeKind getNodeKind();

	public abstract override object calculate();

	public abstract override bool IsVariable();

	/// <summary>
	/// Fills or replaces the given field with the lookup that describes this node, so a parent can
	/// build on it; every override in this file returns true.
	/// </summary>
	public abstract bool getPreField(ref ExprField ef);

	protected ExprExpression()
	{
		_isLValue = false;
	}
}

/// <summary>
/// Ordered child expressions; list order is source order and is the order in which indexes and
/// arguments get evaluated.
/// </summary>
public class ExprExpressionList
{
	private List<ExprExpression> _expressions;

	public ExprExpressionList()
	{
		_expressions = new List<ExprExpression>();
	}

	public void addExpression(ExprExpression expr)
	{
		_expressions.Add(expr);
	}

	public int getNumExpressions()
	{
		return _expressions.Count;
	}

	/// <summary>
	/// Throws ArgumentOutOfRangeException for an index outside 0 to count minus one.
	/// </summary>
	public ExprExpression getExpression(int i)
	{
		return _expressions[i];
	}

	/// <summary>
	/// Gives every entry the same parent; ExprFunctionCall uses it so each argument points back at
	/// the call.
	/// </summary>
	public void setParent(ExprBase parent)
	{
		foreach (ExprExpression expression in _expressions)
		{
			expression.Parent = parent;
		}
	}
}

/// <summary>
/// Plain variable name, resolved by one FT_VAR lookup with the name's own global-scope flag.
/// </summary>
public class ExprIdentifier : ExprExpression
{
	private ExprName _exprName;

	private IdentifierKind _idKind;

	private ExprField _preExprField;

	public ExprName ExprName
	{
		get
		{
			return _exprName;
		}
		set
		{
			_exprName = value;
		}
	}

	public IdentifierKind IdKind
	{
		get
		{
			return _idKind;
		}
		set
		{
			_idKind = value;
		}
	}

	public ExprIdentifier()
	{
		_idKind = IdentifierKind.IK_VAR;
		_exprName = null;
		_preExprField = null;
	}

	public ExprIdentifier(ExprName name)
	{
		_idKind = IdentifierKind.IK_VAR;
		_exprName = name;
		_preExprField = null;
	}

	public override string ToString()
	{
		return _exprName.Name;
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_IDENTIFIEREXPR;
	}

	/// <summary>
	/// Reuses the field object from the previous call, or the one adopted in getPreField, instead
	/// of starting fresh, so fields not set below (_dummy, _value, _index, _argulist) keep what
	/// they held.
	/// </summary>
	public override object calculate()
	{
		if (_preExprField == null)
		{
			_preExprField = new ExprField();
		}
		_preExprField._name = _exprName.Name;
		_preExprField._inGlobalScope = _exprName.InGlobalScope;
		_preExprField._type = ExprFieldType.FT_VAR;
		if (ExprEvaluate._hnd(ref _preExprField))
		{
			return _preExprField._value;
		}
		// Dropping the cached field makes the next call start from an empty one.
		_preExprField = null;
		throw new DotNetTypeException(_exprName.Name);
	}

	public override bool IsVariable()
	{
		return true;
	}

	/// <summary>
	/// Adopts the caller's field so a _dummy set by ExprDot reaches _hnd, then hands back that same
	/// object holding the lookup result.
	/// </summary>
	public override bool getPreField(ref ExprField ef)
	{
		_preExprField = ef;
		calculate();
		ef = _preExprField;
		return true;
	}

	public bool isInGlobalScope()
	{
		return _exprName.InGlobalScope;
	}
}

public abstract class ExprSymbol : ExprExpression
{
	public abstract override ExprNodeKind getNodeKind();

	public abstract override object calculate();

	public abstract override bool IsVariable();

	public abstract override bool getPreField(ref ExprField ef);
}

/// <summary>
/// The this keyword, resolved as an FT_VAR lookup of the name this in local scope.
/// </summary>
public class ExprThis : ExprSymbol
{
	private ExprField _preExprField;

	public override string ToString()
	{
		return "this";
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_THISEXPR;
	}

	public override object calculate()
	{
		ExprField ef = new ExprField();
		ef._name = "this";
		ef._inGlobalScope = false;
		ef._type = ExprFieldType.FT_VAR;
		if (ExprEvaluate._hnd(ref ef))
		{
			_preExprField = ef;
			return ef._value;
		}
		_preExprField = null;
		throw new DotNetTypeException(ef._name);
	}

	public override bool IsVariable()
	{
		return true;
	}

	/// <summary>
	/// The incoming field is thrown away and replaced by a fresh one from calculate, so a _dummy
	/// from an enclosing dot does not reach this lookup.
	/// </summary>
	public override bool getPreField(ref ExprField ef)
	{
		calculate();
		ef = _preExprField;
		return true;
	}
}

/// <summary>
/// The parent keyword, looked up the same way as this under the name parent.
/// </summary>
public class ExprParent : ExprSymbol
{
	private ExprField _preExprField;

	public override string ToString()
	{
		return "parent";
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_PARENTEXPR;
	}

	public override object calculate()
	{
		ExprField ef = new ExprField();
		ef._name = "parent";
		ef._inGlobalScope = false;
		ef._type = ExprFieldType.FT_VAR;
		if (ExprEvaluate._hnd(ref ef))
		{
			_preExprField = ef;
			return ef._value;
		}
		_preExprField = null;
		throw new DotNetTypeException(ef._name);
	}

	public override bool IsVariable()
	{
		return true;
	}

	/// <summary>
	/// As in ExprThis, the caller's field is discarded for the new one calculate builds.
	/// </summary>
	public override bool getPreField(ref ExprField ef)
	{
		calculate();
		ef = _preExprField;
		return true;
	}
}

/// <summary>
/// The super keyword, looked up the same way as this under the name super.
/// </summary>
public class ExprSuper : ExprSymbol
{
	private ExprField _preExprField;

	public override string ToString()
	{
		return "super";
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_SUPEREXPR;
	}

	public override object calculate()
	{
		ExprField ef = new ExprField();
		ef._name = "super";
		ef._inGlobalScope = false;
		ef._type = ExprFieldType.FT_VAR;
		if (ExprEvaluate._hnd(ref ef))
		{
			_preExprField = ef;
			return ef._value;
		}
		_preExprField = null;
		throw new DotNetTypeException(ef._name);
	}

	public override bool IsVariable()
	{
		return true;
	}

	public override bool getPreField(ref ExprField ef)
	{
		calculate();
		ef = _preExprField;
		return true;
	}
}

/// <summary>
/// Subscripted access such as a[i, 2]: the base's field supplies name, scope and _dummy, and a
/// single FT_ARRAY lookup receives the evaluated subscripts.
/// </summary>
public class ExprArray : ExprExpression
{
	private ExprExpression _array;

	private ExprExpressionList _indexes;

	private ExprField _preExprField;

	/// <summary>
	/// _dummy handed in by getPreField, kept only until the next calculate consumes it.
	/// </summary>
	private object _ownerDummy;

	public ExprExpression Array
	{
		get
		{
			return _array;
		}
		set
		{
			_array = value;
			// value must not be null, because Parent is set on it without a check.
			_array.Parent = this;
		}
	}

	public ExprArray()
	{
		_array = null;
		_indexes = new ExprExpressionList();
		_preExprField = null;
	}

	public override string ToString()
	{
		return _array.ToString();
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_ARRAYEXPR;
	}

	public override object calculate()
	{
		ExprField ef = new ExprField();
		ef._dummy = _ownerDummy;
		// Cleared at once so a later direct calculate does not reuse the owner context of an
		// earlier getPreField.
		_ownerDummy = null;
		ExprField preExprField = new ExprField();
		// The base is asked for its field; for an identifier this also runs its own FT_VAR lookup
		// first.
		if (_array.getPreField(ref ef))
		{
			preExprField._name = ef._name;
			preExprField._inGlobalScope = ef._inGlobalScope;
			preExprField._dummy = ef._dummy;
		}
		else
		{
			return null;
		}
		preExprField._type = ExprFieldType.FT_ARRAY;
		// Example: a[i, 2] with i holding 5 gives _index [5, 2], where the 2 is a short produced
		// by ExprLiteral.
		for (int i = 0; i < _indexes.getNumExpressions(); i++)
		{
			ExprExpression expression = _indexes.getExpression(i);
			preExprField._index.Add(expression.calculate());
		}
		if (ExprEvaluate._hnd(ref preExprField))
		{
			_preExprField = preExprField;
			return preExprField._value;
		}
		_preExprField = null;
		throw new DotNetTypeException(preExprField._name);
	}

	/// <summary>
	/// True only if the base and every subscript are variables; one literal or operator subscript
	/// makes the whole access non-variable.
	/// </summary>
	public override bool IsVariable()
	{
		if (!_array.IsVariable())
		{
			return false;
		}
		for (int i = 0; i < _indexes.getNumExpressions(); i++)
		{
			ExprExpression expression = _indexes.getExpression(i);
			if (!expression.IsVariable())
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Passes the caller's _dummy on through _ownerDummy, because calculate builds its own field.
	/// </summary>
	public override bool getPreField(ref ExprField ef)
	{
		_ownerDummy = ef._dummy;
		calculate();
		ef = _preExprField;
		return true;
	}

	public void addIndex(ExprExpression index)
	{
		_indexes.addExpression(index);
		if (index != null)
		{
			index.Parent = this;
		}
	}

	public int getNumIndexes()
	{
		return _indexes.getNumExpressions();
	}

	public ExprExpression getIndex(int i)
	{
		return _indexes.getExpression(i);
	}
}

/// <summary>
/// Keeps a list of value expressions; calculate returns null and getPreField leaves the field
/// untouched, so the values are stored but not evaluated here.
/// </summary>
public class ExprArrayInitializer : ExprExpression
{
	private ExprExpressionList _values;

	public ExprArrayInitializer()
	{
		_values = new ExprExpressionList();
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_ARRAYINIT;
	}

	public override object calculate()
	{
		return null;
	}

	public override bool IsVariable()
	{
		return true;
	}

	public override bool getPreField(ref ExprField ef)
	{
		return true;
	}

	public void addValue(ExprExpression v)
	{
		_values.addExpression(v);
		if (v != null)
		{
			v.Parent = this;
		}
	}

	public int getNumValues()
	{
		return _values.getNumExpressions();
	}

	public ExprExpression getValue(int i)
	{
		return _values.getExpression(i);
	}
}

/// <summary>
/// Dotted name kept as one string, resolved one segment at a time.
/// </summary>
public class ExprDotHolder : ExprExpression
{
	private string _qualifyName;

	private bool _inGlobalScope;

	private ExprExpression _expr;

	private ExprField _preExprField;

	public string QualifyName => _qualifyName;

	/// <summary>
	/// Passes the flag to the wrapped expression as well; the getter is the base one.
	/// </summary>
	public override bool IsLValue
	{
		set
		{
			base.IsLValue = value;
			if (_expr != null)
			{
				_expr.IsLValue = value;
			}
		}
	}

	public ExprExpression Expr
	{
		get
		{
			return _expr;
		}
		set
		{
			_expr = value;
		}
	}

	public bool InGlobalScope
	{
		get
		{
			return _inGlobalScope;
		}
		set
		{
			_inGlobalScope = value;
		}
	}

	public ExprDotHolder()
	{
		_qualifyName = null;
		_expr = null;
		_inGlobalScope = false;
		_preExprField = null;
	}

	public ExprDotHolder(string qn)
	{
		_qualifyName = qn;
		_expr = null;
		_inGlobalScope = false;
		_preExprField = null;
	}

	public override string ToString()
	{
		return _qualifyName;
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_DOTHOLDEREXPR;
	}

	/// <summary>
	/// Example: a.b.c gives three FT_VAR lookups named a, b and c on the same field object, each
	/// seeing what the previous call left in it, and the value found for c is returned.
	/// </summary>
	public override object calculate()
	{
		object objectValue = null;
		string[] array = _qualifyName.Split('.');
		ExprField ef = new ExprField();
		ef._inGlobalScope = _inGlobalScope;
		ef._type = ExprFieldType.FT_VAR;
		foreach (string text in array)
		{
			ef._name = text;
			if (ExprEvaluate._hnd(ref ef))
			{
				objectValue = ef._value;
				continue;
			}
			// The first segment that fails ends the walk and names itself in the exception.
			throw new DotNetTypeException(ef._name);
		}
		// Keeps the last segment's field for getPreField.
		_preExprField = ef;
		return objectValue;
	}

	public override bool IsVariable()
	{
		return true;
	}

	public override bool getPreField(ref ExprField ef)
	{
		calculate();
		ef = _preExprField;
		return true;
	}
}

/// <summary>
/// Member access left.right: the left side is resolved first and its _dummy is handed to the right
/// side's lookup.
/// </summary>
public class ExprDot : ExprExpression
{
	private ExprExpression _left;

	private ExprExpression _right;

	private bool _isIndirect;

	private bool _isEnd;

	private ExprField _preExprField;

	/// <summary>
	/// Only the right side can become an assignment target; the left side is always just read.
	/// </summary>
	public override bool IsLValue
	{
		set
		{
			base.IsLValue = value;
			if (_left != null)
			{
				_left.IsLValue = false;
			}
			if (_right != null)
			{
				_right.IsLValue = value;
			}
		}
	}

	public ExprExpression Left
	{
		get
		{
			return _left;
		}
		set
		{
			_left = value;
			if (_left != null)
			{
				_left.Parent = this;
			}
		}
	}

	public ExprExpression Right
	{
		get
		{
			return _right;
		}
		set
		{
			_right = value;
			if (_right != null)
			{
				_right.Parent = this;
			}
		}
	}

	public bool IsIndirect
	{
		get
		{
			return _isIndirect;
		}
		set
		{
			_isIndirect = value;
		}
	}

	public bool IsEnd
	{
		get
		{
			return _isEnd;
		}
		set
		{
			_isEnd = value;
		}
	}

	public ExprDot()
	{
		_isIndirect = false;
		_isEnd = true;
		_left = null;
		_right = null;
		_preExprField = null;
	}

	public override string ToString()
	{
		return _left.ToString() + "." + _right.ToString();
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_DOTEXPR;
	}

	/// <summary>
	/// Both sides go through getPreField rather than calculate, so their fields, not only their
	/// values, are available here.
	/// </summary>
	public override object calculate()
	{
		ExprField ef = new ExprField();
		if (_left.getPreField(ref ef))
		{
			ExprField ef2 = new ExprField();
			// This links the two sides: whatever _hnd left in the left field's _dummy becomes
			// context for the right lookup.
			ef2._dummy = ef._dummy;
			ef2._type = ExprFieldType.FT_VAR;
			if (_right.getPreField(ref ef2))
			{
				_preExprField = ef2;
				return ef2._value;
			}
			return null;
		}
		return null;
	}

	public override bool IsVariable()
	{
		// Uses the non-short-circuit &, so both sides are always asked.
		return _left.IsVariable() & _right.IsVariable();
	}

	/// <summary>
	/// calculate builds its own fields and ignores the caller's, so what comes back is the right
	/// side's field.
	/// </summary>
	public override bool getPreField(ref ExprField ef)
	{
		_preExprField = ef;
		calculate();
		ef = _preExprField;
		return true;
	}
}

/// <summary>
/// Enumerated value; it does no lookup of its own but describes its name to a parent through
/// getPreField.
/// </summary>
public class ExprEnum : ExprExpression
{
	private string _scopeName;

	private ExprName _name;

	public ExprName Name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}

	public string ScopeName
	{
		get
		{
			return _scopeName;
		}
		set
		{
			_scopeName = value;
		}
	}

	public ExprEnum()
	{
		_scopeName = null;
		_name = null;
	}

	public ExprEnum(ExprName name)
	{
		_name = name;
		_scopeName = null;
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_ENUMEXPR;
	}

	public override object calculate()
	{
		return null;
	}

	public override bool IsVariable()
	{
		return true;
	}

	/// <summary>
	/// Writes scope and name joined by a dot into the caller's field: scope x and name y give x.y,
	/// and a null scope gives .y.
	/// </summary>
	public override bool getPreField(ref ExprField ef)
	{
		ef._inGlobalScope = false;
		ef._name = _scopeName + "." + _name.Name;
		return true;
	}
}

/// <summary>
/// One argument of a call; only its value reaches the lookup, while ByRef and IsDynamicMatch are
/// just stored.
/// </summary>
public class ExprActualArgument : ExprExpression
{
	private ExprExpression _expr;

	private bool _byRef;

	private bool _isDynamicMatch;

	private string _name;

	public bool ByRef
	{
		get
		{
			return _byRef;
		}
		set
		{
			_byRef = value;
		}
	}

	public bool IsDynamicMatch
	{
		get
		{
			return _isDynamicMatch;
		}
		set
		{
			_isDynamicMatch = value;
		}
	}

	public ExprExpression Expr
	{
		get
		{
			return _expr;
		}
		set
		{
			_expr = value;
		}
	}

	public override bool IsLValue
	{
		set
		{
			base.IsLValue = value;
			if (_expr != null)
			{
				_expr.IsLValue = value;
			}
		}
	}

	public ExprActualArgument()
	{
		_expr = null;
		_byRef = false;
		_isDynamicMatch = false;
		_name = null;
	}

	public ExprActualArgument(ExprExpression e, bool byRef)
	{
		_expr = e;
		// e must not be null, because Parent is set on it without a check.
		_expr.Parent = this;
		_byRef = byRef;
		_isDynamicMatch = false;
		_name = null;
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_ACTUALPARAM;
	}

	public override object calculate()
	{
		object objectValue = _expr.calculate();
		// Keeps the value's text so getPreField can offer it as a name; a null value leaves the
		// name null.
		_name = objectValue?.ToString();
		return objectValue;
	}

	public override bool IsVariable()
	{
		return _expr.IsVariable();
	}

	public override bool getPreField(ref ExprField ef)
	{
		ef._inGlobalScope = false;
		calculate();
		ef._name = _name;
		return true;
	}
}

/// <summary>
/// Parts of a call: an optional object, the function name, keywords and arguments.
/// </summary>
public class FunctionCallSpec
{
	public ExprExpression _object;

	public ExprName _name;

	public List<FunctionCallKeyword> _keywords = new List<FunctionCallKeyword>();

	public ExprExpressionList _arguments = new ExprExpressionList();
}

/// <summary>
/// Function or method call, resolved by one FT_FUNCTION lookup after its object and arguments are
/// evaluated.
/// </summary>
public class ExprFunctionCall : ExprExpression
{
	private FunctionCallSpec _spec;

	private bool _isFirstArgThis;

	private bool _indirectFunctionCall;

	private bool _isDynamic;

	private ExprField _preExprField;

	public FunctionCallSpec Spec
	{
		get
		{
			return _spec;
		}
		set
		{
			_spec = value;
			if (_spec._object != null)
			{
				_spec._object.Parent = this;
			}
			if (_spec._name != null)
			{
				_spec._name.Parent = this;
			}
		}
	}

	public bool isFirstArgThis
	{
		get
		{
			return _isFirstArgThis;
		}
		set
		{
			_isFirstArgThis = value;
		}
	}

	public bool IndirectFunctionCall
	{
		get
		{
			return _indirectFunctionCall;
		}
		set
		{
			_indirectFunctionCall = value;
		}
	}

	public bool IsDynamic
	{
		get
		{
			return _isDynamic;
		}
		set
		{
			_isDynamic = value;
		}
	}

	/// <summary>
	/// Makes this call the parent of the object, the name and every argument; spec must not be
	/// null.
	/// </summary>
	public ExprFunctionCall(FunctionCallSpec spec)
	{
		_spec = spec;
		ExprExpression expr = getObject();
		if (expr != null)
		{
			expr.Parent = this;
		}
		ExprName exprName = getName();
		if (exprName != null)
		{
			exprName.Parent = this;
		}
		getArguments().setParent(this);
		_preExprField = null;
	}

	public void setObject(ExprExpression obj)
	{
		_spec._object = obj;
		if (obj != null)
		{
			obj.Parent = this;
		}
	}

	public ExprExpression getObject()
	{
		return _spec._object;
	}

	public void setName(ExprName name)
	{
		_spec._name = name;
		if (name != null)
		{
			name.Parent = this;
		}
	}

	public ExprName getName()
	{
		return _spec._name;
	}

	public int getNumKeywords()
	{
		return _spec._keywords.Count;
	}

	public FunctionCallKeyword getKeyword(int i)
	{
		return _spec._keywords[i];
	}

	public int getNumArguments()
	{
		return _spec._arguments.getNumExpressions();
	}

	/// <summary>
	/// Casts the entry, so every argument must be an ExprActualArgument or InvalidCastException
	/// follows.
	/// </summary>
	public ExprActualArgument getArgument(int i)
	{
		return (ExprActualArgument)_spec._arguments.getExpression(i);
	}

	public ExprExpressionList getArguments()
	{
		return _spec._arguments;
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_FUNCTIONCALLEXPR;
	}

	/// <summary>
	/// Builds one FT_FUNCTION lookup: name from the spec, scope and _dummy from the object's field
	/// when there is an object, _classObj from the object's text, and all arguments evaluated in
	/// order into _argulist.
	/// </summary>
	public override object calculate()
	{
		ExprField ef = new ExprField();
		ExprField preExprField = new ExprField();
		if (_spec._object == null)
		{
			preExprField._name = _spec._name.Name;
			preExprField._classObj = null;
		}
		else
		{
			ExprExpression object1 = _spec._object;
			// Resolving the object runs its own lookups before any argument is evaluated.
			if (object1.getPreField(ref ef))
			{
				preExprField._name = _spec._name.Name;
				preExprField._inGlobalScope = ef._inGlobalScope;
				preExprField._dummy = ef._dummy;
			}
			// Example: for a.b.f(1) the object is an ExprDot, so _classObj becomes a.b.
			preExprField._classObj = object1.ToString();
		}
		preExprField._type = ExprFieldType.FT_FUNCTION;
		for (int i = 0; i < _spec._arguments.getNumExpressions(); i++)
		{
			ExprExpression expression = _spec._arguments.getExpression(i);
			preExprField._argulist.Add(expression.calculate());
		}
		if (ExprEvaluate._hnd(ref preExprField))
		{
			_preExprField = preExprField;
			return preExprField._value;
		}
		_preExprField = null;
		throw new DotNetTypeException(preExprField._name);
	}

	/// <summary>
	/// A call is never treated as a variable.
	/// </summary>
	public override bool IsVariable()
	{
		return false;
	}

	public override bool getPreField(ref ExprField ef)
	{
		calculate();
		ef = _preExprField;
		return true;
	}
}

/// <summary>
/// Unary plus, minus or not applied to one operand.
/// </summary>
public class ExprUnary : ExprExpression
{
	private ExprExpression _expr;

	private UnaryOperator _op;

	private string _name;

	public ExprExpression Expr
	{
		get
		{
			return _expr;
		}
		set
		{
			_expr = value;
			if (_expr != null)
			{
				_expr.Parent = this;
			}
		}
	}

	public UnaryOperator Op
	{
		get
		{
			return _op;
		}
		set
		{
			_op = value;
		}
	}

	public override bool IsLValue
	{
		set
		{
			base.IsLValue = value;
			if (_expr != null)
			{
				_expr.IsLValue = value;
			}
		}
	}

	public ExprUnary()
	{
		_expr = null;
		_name = null;
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_UNARYEXPR;
	}

	public override object calculate()
	{
		object result = null;
		object oper1 = _expr.calculate();
		// UO_PLUS passes the operand through unchanged; minus and not are delegated to
		// CalculateOp.
		switch (_op)
		{
		case UnaryOperator.UO_PLUS:
			result = oper1;
			break;
		case UnaryOperator.UO_DASH:
			result = CalculateOp.unaryDash(oper1);
			break;
		case UnaryOperator.UO_NOT:
			result = CalculateOp.unaryNot(oper1);
			break;
		}
		// The result's text is kept for getPreField, which offers it as a name.
		_name = result.ToString();
		return result;
	}

	public override bool IsVariable()
	{
		return false;
	}

	public override bool getPreField(ref ExprField ef)
	{
		ef._inGlobalScope = false;
		calculate();
		ef._name = _name;
		return true;
	}
}

/// <summary>
/// Binary operator node; arithmetic, comparison and logic are delegated to CalculateOp, except
/// power, which is computed here.
/// </summary>
public class ExprBinary : ExprExpression
{
	private ExprExpression _left;

	private ExprExpression _right;

	private BinaryOperator _op;

	private string _name;

	public ExprExpression Left
	{
		get
		{
			return _left;
		}
		set
		{
			_left = value;
			if (_left != null)
			{
				_left.Parent = this;
			}
		}
	}

	public ExprExpression Right
	{
		get
		{
			return _right;
		}
		set
		{
			_right = value;
			if (_right != null)
			{
				_right.Parent = this;
			}
		}
	}

	public BinaryOperator Op
	{
		get
		{
			return _op;
		}
		set
		{
			_op = value;
		}
	}

	/// <summary>
	/// As with ExprDot, only the right operand inherits the assignment flag.
	/// </summary>
	public override bool IsLValue
	{
		set
		{
			base.IsLValue = value;
			if (_left != null)
			{
				_left.IsLValue = false;
			}
			if (_right != null)
			{
				_right.IsLValue = value;
			}
		}
	}

	public ExprBinary()
	{
		_left = null;
		_right = null;
		_name = null;
	}

	public ExprBinary(BinaryOperator op)
	{
		_left = null;
		_right = null;
		_op = op;
		_name = null;
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_BINARYEXPR;
	}

	public override object calculate()
	{
		object result = null;
		// Both operands are always evaluated, left then right, before the operator is applied, so
		// or and and do not short-circuit and any lookup on the right still runs.
		object oper = _left.calculate();
		object oper2 = _right.calculate();
		switch (_op)
		{
		case BinaryOperator.BO_OR:
			result = CalculateOp.Or(oper, oper2);
			break;
		case BinaryOperator.BO_AND:
			result = CalculateOp.And(oper, oper2);
			break;
		case BinaryOperator.BO_EQUAL:
			result = CalculateOp.Equal(oper, oper2);
			break;
		case BinaryOperator.BO_NEG:
			result = CalculateOp.Neg(oper, oper2);
			break;
		case BinaryOperator.BO_GE:
			result = CalculateOp.Ge(oper, oper2);
			break;
		case BinaryOperator.BO_GT:
			result = CalculateOp.Gt(oper, oper2);
			break;
		case BinaryOperator.BO_LE:
			result = CalculateOp.Le(oper, oper2);
			break;
		case BinaryOperator.BO_LT:
			result = CalculateOp.Lt(oper, oper2);
			break;
		case BinaryOperator.BO_PLUS:
			result = CalculateOp.Plus(oper, oper2);
			break;
		case BinaryOperator.BO_DASH:
			result = CalculateOp.DASH(oper, oper2);
			break;
		case BinaryOperator.BO_STAR:
			result = CalculateOp.STAR(oper, oper2);
			break;
		case BinaryOperator.BO_SLASH:
			result = CalculateOp.SLASH(oper, oper2);
			break;
		case BinaryOperator.BO_CARET:
			// Power is computed in double: 2 ^ 3 gives 8.0 as a double, whatever the operand
			// types.
			result = Math.Pow(Convert.ToDouble(oper), Convert.ToDouble(oper2));
			break;
		}
		_name = result.ToString();
		return result;
	}

	public override bool IsVariable()
	{
		return false;
	}

	public override bool getPreField(ref ExprField ef)
	{
		ef._inGlobalScope = false;
		calculate();
		ef._name = _name;
		return true;
	}
}

/// <summary>
/// Constant kept as source text together with its literal type and parsed on demand.
/// </summary>
public class ExprLiteral : ExprExpression
{
	private LiteralType _lt;

	private string _text;

	public LiteralType Lt
	{
		get
		{
			return _lt;
		}
		set
		{
			_lt = value;
		}
	}

	public string Text
	{
		get
		{
			return _text;
		}
		set
		{
			_text = value;
		}
	}

	public ExprLiteral()
	{
		_text = null;
	}

	public ExprLiteral(string text, LiteralType lt)
	{
		_text = text;
		_lt = lt;
	}

	public override ExprNodeKind getNodeKind()
	{
		return ExprNodeKind.NK_LITERALEXPR;
	}

	/// <summary>
	/// Parses the stored text according to its literal type; a type with no case here gives null.
	/// </summary>
	public override object calculate()
	{
		object result = null;
		switch (_lt)
		{
		case LiteralType.LT_BOOL:
			// Accepts true or false in any letter case; any other text throws FormatException.
			result = Convert.ToBoolean(_text);
			break;
		case LiteralType.LT_DATE:
		case LiteralType.LT_TIME:
			// Date and time share one invariant-culture parse, so a time on its own becomes a
			// DateTime on the current date.
			result = Convert.ToDateTime(_text, CultureInfo.InvariantCulture);
			break;
		case LiteralType.LT_DECIMAL:
			result = Convert.ToDecimal(_text, CultureInfo.InvariantCulture);
			break;
		case LiteralType.LT_DOUBLE:
			result = Convert.ToDouble(_text, CultureInfo.InvariantCulture);
			break;
		case LiteralType.LT_FLOAT:
			result = Convert.ToSingle(_text, CultureInfo.InvariantCulture);
			break;
		// Integer literals become 16-bit short, long becomes 32-bit int and longlong 64-bit; 40000
		// as an integer throws OverflowException.
		case LiteralType.LT_INTEGER:
			result = Convert.ToInt16(_text);
			break;
		case LiteralType.LT_LONG:
			result = Convert.ToInt32(_text);
			break;
		case LiteralType.LT_LONGLONG:
			result = Convert.ToInt64(_text);
			break;
		case LiteralType.LT_DOUBLEQUOTESTRING:
		case LiteralType.LT_SINGLEQUOTESTRING:
			// String literals return the stored text as it is; no unescaping happens here.
			result = _text;
			break;
		}
		return result;
	}

	public override bool IsVariable()
	{
		return false;
	}

	/// <summary>
	/// Offers the raw text as a name without evaluating it, so a numeric literal used as an object
	/// supplies its digits.
	/// </summary>
	public override bool getPreField(ref ExprField ef)
	{
		ef._inGlobalScope = false;
		ef._name = _text;
		return true;
	}
}
