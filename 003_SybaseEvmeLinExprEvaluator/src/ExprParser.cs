/*
 * Turns the lexer's tokens into one assignment tree by recursive descent. The constructor calls
 * Next once so that _lexer.Type already holds the first token. After that, each method reads that
 * current token and consumes it through Accept or Match. expressionStatement is the entry point:
 * it reads the target with Postfix, requires '=', reads the value with Or, and then requires EOF.
 * Or, And, Comparison, Sum, Product and Power each hand Binary a delegate for the next tighter
 * level, so one loop builds every left-grouped operator chain. Names, member access, calls and the
 * '::' prefix all end in Member.
 */
using System;
using System.Collections.Generic;

namespace Sybase.EvmeLin.ExprEvaluator
{
	/// <summary>
	/// Builds the tree of Expr* nodes for the statement "name = expression" from the tokens of an ExprLexer.
	/// Precedence, highest first: ( ), unary + -, ^, * /, + -, comparisons, not, and, or;
	/// operators of the same level group from the left. A text that does not parse throws.
	/// </summary>
	public class ExprParser
	{
		/// <summary>
		/// Binary looks up every operator it accepts in this table, so any token passed to Binary
		/// must be a key here, or the indexer throws KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<int, BinaryOperator> _binary = new Dictionary<int, BinaryOperator>
		{
			{ ExprTokenTypes.LITERAL_or, BinaryOperator.BO_OR }, { ExprTokenTypes.LITERAL_and, BinaryOperator.BO_AND },
			{ ExprTokenTypes.EQUAL, BinaryOperator.BO_EQUAL }, { ExprTokenTypes.NEQ, BinaryOperator.BO_NEG },
			{ ExprTokenTypes.GT, BinaryOperator.BO_GT }, { ExprTokenTypes.LT_, BinaryOperator.BO_LT },
			{ ExprTokenTypes.GE, BinaryOperator.BO_GE }, { ExprTokenTypes.LE, BinaryOperator.BO_LE },
			{ ExprTokenTypes.PLUS, BinaryOperator.BO_PLUS }, { ExprTokenTypes.DASH, BinaryOperator.BO_DASH },
			{ ExprTokenTypes.STAR, BinaryOperator.BO_STAR }, { ExprTokenTypes.SLASH, BinaryOperator.BO_SLASH },
			{ ExprTokenTypes.CARET, BinaryOperator.BO_CARET }
		};
		/// <summary>
		/// true and false both map to LT_BOOL; only the token text tells them apart.
		/// </summary>
		private static readonly Dictionary<int, LiteralType> _literals = new Dictionary<int, LiteralType>
		{
			{ ExprTokenTypes.INT_TOKEN, LiteralType.LT_INTEGER }, { ExprTokenTypes.LONG_TOKEN, LiteralType.LT_LONG },
			{ ExprTokenTypes.LONGLONG_TOKEN, LiteralType.LT_LONGLONG }, { ExprTokenTypes.FLOAT_TOKEN, LiteralType.LT_FLOAT },
			{ ExprTokenTypes.DOUBLE_TOKEN, LiteralType.LT_DOUBLE }, { ExprTokenTypes.DECIMAL_TOKEN, LiteralType.LT_DECIMAL },
			{ ExprTokenTypes.STRING_TOKEN, LiteralType.LT_DOUBLEQUOTESTRING }, { ExprTokenTypes.SQ_STRING_TOKEN, LiteralType.LT_SINGLEQUOTESTRING },
			{ ExprTokenTypes.LITERAL_true, LiteralType.LT_BOOL }, { ExprTokenTypes.LITERAL_false, LiteralType.LT_BOOL },
			{ ExprTokenTypes.DATE_TOKEN, LiteralType.LT_DATE }, { ExprTokenTypes.TIME_TOKEN, LiteralType.LT_TIME }
		};
		// besides identifiers, these words may name a variable, a member or a function
		private static readonly int[] _names = { ExprTokenTypes.IDENTIFIER, ExprTokenTypes.LITERAL_system, ExprTokenTypes.LITERAL_type,
			ExprTokenTypes.LITERAL_close, ExprTokenTypes.LITERAL_open, ExprTokenTypes.LITERAL_update, ExprTokenTypes.LITERAL_describe,
			ExprTokenTypes.LITERAL_create };

		private ExprLexer _lexer;

		public ExprParser(ExprLexer lexer)
		{
			_lexer = lexer;
			_lexer.Next();
		}

		public ExprAssignStmt expressionStatement()
		{
			ExprAssignStmt stmt = new ExprAssignStmt();
			// The target is read with Postfix, not Or, so it cannot contain an operator. For "a +
			// b = 1", Postfix returns a, and then Match(EQUAL) meets '+' and throws.
			stmt.Left = Postfix();
			stmt.Left.IsLValue = true;
			Match(ExprTokenTypes.EQUAL);
			stmt.Op = AssignmentOperator.AO_EQUAL;
			// Any further '=' on the right side is parsed as a comparison. "x = a = b" gives Left
			// x and Right (a = b).
			stmt.Right = Or();
			// Requiring EOF rejects trailing text, e.g. "x = 1 2" fails on '2'.
			Match(ExprTokenTypes.EOF);
			return stmt;
		}

		private ExprExpression Or()
		{
			return Binary(And, ExprTokenTypes.LITERAL_or);
		}

		private ExprExpression And()
		{
			return Binary(Not, ExprTokenTypes.LITERAL_and);
		}

		private ExprExpression Not()
		{
			// Recursion lets prefixes stack, e.g. "not not a" nests two UO_NOT nodes.
			if (Accept(ExprTokenTypes.LITERAL_not))
				return Unary(UnaryOperator.UO_NOT, Not());
			return Comparison();
		}

		private ExprExpression Comparison()
		{
			return Binary(Sum, ExprTokenTypes.EQUAL, ExprTokenTypes.NEQ, ExprTokenTypes.GT, ExprTokenTypes.LT_, ExprTokenTypes.GE, ExprTokenTypes.LE);
		}

		private ExprExpression Sum()
		{
			return Binary(Product, ExprTokenTypes.PLUS, ExprTokenTypes.DASH);
		}

		private ExprExpression Product()
		{
			return Binary(Power, ExprTokenTypes.STAR, ExprTokenTypes.SLASH);
		}

		private ExprExpression Power()
		{
			// Sign is the operand of '^', so "-2^2" parses as (-2)^2. Because Binary groups from
			// the left, "2^3^2" parses as (2^3)^2.
			return Binary(Sign, ExprTokenTypes.CARET);
		}

		private ExprExpression Sign()
		{
			if (Accept(ExprTokenTypes.PLUS))
				return Unary(UnaryOperator.UO_PLUS, Sign());
			if (Accept(ExprTokenTypes.DASH))
				return Unary(UnaryOperator.UO_DASH, Sign());
			return Postfix();
		}

		private ExprExpression Unary(UnaryOperator op, ExprExpression expr)
		{
			ExprUnary unary = new ExprUnary();
			unary.Op = op;
			unary.Expr = expr;
			return unary;
		}

		private ExprExpression Binary(Func<ExprExpression> operand, params int[] operators)
		{
			ExprExpression left = operand();
			while (Array.IndexOf(operators, _lexer.Type) >= 0)
			{
				// The operator is read before Next, because Next overwrites _lexer.Type. The loop
				// makes the tree left-deep: "a - b - c" becomes (a - b) - c.
				ExprBinary binary = new ExprBinary(_binary[_lexer.Type]);
				_lexer.Next();
				binary.Left = left;
				binary.Right = operand();
				left = binary;
			}
			return left;
		}

		// a primary followed by any number of ".member" and "[index, ...]"
		private ExprExpression Postfix()
		{
			ExprExpression expr = Primary();
			while (true)
			{
				if (Accept(ExprTokenTypes.DOT))
					expr = Member(expr);
				else if (Accept(ExprTokenTypes.LBRAC))
				{
					ExprArray array = new ExprArray();
					array.Array = expr;
					// A subscript needs at least one index. For "a[]", Or reaches Member, which
					// throws "a name is expected, not ']'".
					do
						array.addIndex(Or());
					while (Accept(ExprTokenTypes.COMMA));
					Match(ExprTokenTypes.RBRAC);
					expr = array;
				}
				else
					return expr;
			}
		}

		private ExprExpression Primary()
		{
			// Type and Text are saved before any Accept, because Accept advances the lexer. The
			// ENUM_TOKEN branch relies on the saved text.
			int type = _lexer.Type;
			string text = _lexer.Text;
			LiteralType lt;
			if (_literals.TryGetValue(type, out lt))
			{
				_lexer.Next();
				return new ExprLiteral(text, lt);
			}
			if (Accept(ExprTokenTypes.LPAREN))
			{
				ExprExpression expr = Or();
				Match(ExprTokenTypes.RPAREN);
				return expr;
			}
			if (Accept(ExprTokenTypes.ENUM_TOKEN))
				return new ExprEnum(new ExprName(text));
			if (Accept(ExprTokenTypes.LITERAL_this))
				return new ExprThis();
			if (Accept(ExprTokenTypes.LITERAL_parent))
				return new ExprParent();
			if (Accept(ExprTokenTypes.LITERAL_super))
				return new ExprSuper();
			// Any token not handled above ends here, and Member throws unless the token is a name.
			return Member(null);
		}

		// [::] [call keywords] name [( [ref] argument, ... )], of the object obj when it is not null
		private ExprExpression Member(ExprExpression obj)
		{
			// '::' is only allowed before the first name. In "a.::b", Member(a) skips it, and then
			// '::' fails the name check.
			bool global = obj == null && Accept(ExprTokenTypes.COLONCOLON);
			FunctionCallSpec spec = new FunctionCallSpec();
			spec._object = obj;
			// This relies on the call keywords being numbered in one run from LITERAL_function to
			// LITERAL_dynamic, in the same order as FunctionCallKeyword. For example,
			// LITERAL_function maps to value 0.
			while (_lexer.Type >= ExprTokenTypes.LITERAL_function && _lexer.Type <= ExprTokenTypes.LITERAL_dynamic)
			{
				spec._keywords.Add((FunctionCallKeyword)(_lexer.Type - ExprTokenTypes.LITERAL_function));
				_lexer.Next();
			}
			if (Array.IndexOf(_names, _lexer.Type) < 0)
				throw new FormatException("a name is expected, not '" + _lexer.Text + "'");
			ExprName name = new ExprName(_lexer.Text);
			name.InGlobalScope = global;
			_lexer.Next();
			// A name with no keywords and no '(' is a plain identifier, or an ExprDot when it
			// follows an object. Once keywords have been read, '(' is required, so "dynamic f"
			// throws.
			if (spec._keywords.Count == 0 && _lexer.Type != ExprTokenTypes.LPAREN)
			{
				if (obj == null)
					return new ExprIdentifier(name);
				ExprDot dot = new ExprDot();
				dot.Left = obj;
				dot.Right = new ExprIdentifier(name);
				return dot;
			}
			spec._name = name;
			Match(ExprTokenTypes.LPAREN);
			// An immediate ')' allows an empty argument list, as in "f()".
			if (_lexer.Type != ExprTokenTypes.RPAREN)
			{
				do
				{
					// 'ref' is checked per argument, so "f(ref a, b)" passes only a by reference.
					bool byRef = Accept(ExprTokenTypes.LITERAL_ref);
					spec._arguments.addExpression(new ExprActualArgument(Or(), byRef));
				}
				while (Accept(ExprTokenTypes.COMMA));
			}
			Match(ExprTokenTypes.RPAREN);
			return new ExprFunctionCall(spec);
		}

		private bool Accept(int type)
		{
			if (_lexer.Type != type)
				return false;
			_lexer.Next();
			return true;
		}

		/// <summary>
		/// The message quotes the token that failed, not the one that was expected.
		/// </summary>
		private void Match(int type)
		{
			if (!Accept(type))
				throw new FormatException("unexpected '" + _lexer.Text + "'");
		}
	}
}
