/*
 * Evaluates a single expression string with a lexer and parser. Parse wraps the text as an
 * assignment statement and keeps the parsed tree. Evaluate later computes that tree's right-hand
 * side. IsVariable reports whether the right-hand side is one variable. Call Parse first: each
 * call replaces the stored tree, and errors in either step are caught and returned as false or
 * null.
 */
using System;

namespace Sybase.EvmeLin.ExprEvaluator
{
	/// <summary>
	/// ExprEvaluate ="WorkspaceName String[1]*2"
	/// </summary>
	public class ExprEvaluate: IExprEvaluate
	{
		/// <summary>
		/// Static, so a callback set through any instance is shared by every instance.
		/// </summary>
		public static GetValueFromIDHandle	_hnd;
		ExprAssignStmt	_assignStmt;
		public ExprEvaluate()
		{
			_assignStmt	= null;
		}
		public void SetCallBack(GetValueFromIDHandle hnd)
		{
			_hnd	= hnd;
		}
		/// <summary>
		/// example : Parse("workspacename");
		/// with the result stored in LValue;
		/// </summary>
		public bool Parse(string e)
		{
			try{
				// Cleared before parsing so a failed parse leaves no earlier tree, and Evaluate
				// then returns null.
				_assignStmt		= null;
				// The prefix turns any expression into an assignment the parser accepts, e.g.
				// "a*2" becomes "result=a*2".
				string	input	= "result="+e;

				System.IO.StringReader reader	= new System.IO.StringReader(input);
				ExprLexer lexer					= new ExprLexer(reader);
				ExprParser parser				= new ExprParser(lexer);
				_assignStmt					= parser.expressionStatement();
				return true;
			}catch{
				return false;
			}
		}

		public object Evaluate()
		{
			try
			{
				if(_assignStmt!=null)
				{
					return _assignStmt.calculate();
				}
				return null;
			}catch{
				return null;
			}
		}
		/// <summary>
		/// For the expression "variable string" declare @idname String
		/// @idname can be calculed from retrieving the ExprVariable object
		/// in the assignment(i.e for idname)
		/// </summary>
		/// <returns> if the expression is just single variable </returns>
		public bool IsVariable()
		{
			// False when no tree is stored, such as after a failed parse.
			return _assignStmt!=null&&_assignStmt.IsVariable();
		}

	}
	public abstract class ExprBase
	{
		private ExprBase _parent;
		public abstract ExprNodeKind	getNodeKind();
		public abstract object	calculate();
		public abstract bool IsVariable();

		protected ExprBase()
		{
			_parent						= null;
		}
		protected ExprBase(ExprBase p)
		{
			_parent						= p;
		}
		public ExprBase Parent
		{
			set
			{
				_parent					= value;
			}
			get
			{
				return _parent;
			}
		}

	}


	public class ExprAssignStmt : ExprBase
	{
		private ExprExpression		_left;
		private ExprExpression		_right;
		private AssignmentOperator	_op;
		public ExprAssignStmt():base()
		{
			_left					= null;
			_right					= null;
		}
		public override ExprNodeKind getNodeKind()
		{
			return ExprNodeKind.NK_ASSIGNSTMT;
		}
		public override object	calculate()
		{
			// Only the plain "=" operator yields a value; the left side is never evaluated.
			if(_op == AssignmentOperator.AO_EQUAL)
			{
				return _right.calculate();
			}
			return null;
		}
		public override bool IsVariable()
		{
			return _right.IsVariable();
		}
		public ExprExpression Left
		{
			set
			{
				_left				= value;
				// Links the child back to this statement through its Parent.
				if(value!=null) value.Parent	= this;
			}
			get
			{
				return _left;
			}
		}
		public ExprExpression Right
		{
			set
			{
				_right				= value;
				if(value!=null) value.Parent	= this;
			}
			get
			{
				return _right;
			}
		}
		public AssignmentOperator Op
		{
			set
			{
				_op					= value;
			}
			get
			{
				return _op;
			}
		}
	}
    
}
