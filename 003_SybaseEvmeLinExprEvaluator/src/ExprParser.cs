using System;
using System.Collections.Generic;
using static Sybase.EvmeLin.ExprEvaluator.ExprTokenTypes;

namespace Sybase.EvmeLin.ExprEvaluator
{
    /// <summary>
    /// Builds the tree of Expr* nodes for the statement "name = expression" from the tokens of an ExprLexer.
    /// Precedence, highest first: ( ), unary + -, ^, * /, + -, comparisons, not, and, or;
    /// operators of the same level group from the left. A text that does not parse throws.
    /// </summary>
    public class ExprParser
    {
        private static readonly Dictionary<int, BinaryOperator> _binary = new Dictionary<int, BinaryOperator>
        {
            { LITERAL_or, BinaryOperator.BO_OR }, { LITERAL_and, BinaryOperator.BO_AND },
            { EQUAL, BinaryOperator.BO_EQUAL }, { NEQ, BinaryOperator.BO_NEG }, { GT, BinaryOperator.BO_GT },
            { LT_, BinaryOperator.BO_LT }, { GE, BinaryOperator.BO_GE }, { LE, BinaryOperator.BO_LE },
            { PLUS, BinaryOperator.BO_PLUS }, { DASH, BinaryOperator.BO_DASH }, { STAR, BinaryOperator.BO_STAR },
            { SLASH, BinaryOperator.BO_SLASH }, { CARET, BinaryOperator.BO_CARET }
        };
        private static readonly Dictionary<int, LiteralType> _literals = new Dictionary<int, LiteralType>
        {
            { INT_TOKEN, LiteralType.LT_INTEGER }, { LONG_TOKEN, LiteralType.LT_LONG }, { LONGLONG_TOKEN, LiteralType.LT_LONGLONG },
            { FLOAT_TOKEN, LiteralType.LT_FLOAT }, { DOUBLE_TOKEN, LiteralType.LT_DOUBLE }, { DECIMAL_TOKEN, LiteralType.LT_DECIMAL },
            { STRING_TOKEN, LiteralType.LT_DOUBLEQUOTESTRING }, { SQ_STRING_TOKEN, LiteralType.LT_SINGLEQUOTESTRING },
            { LITERAL_true, LiteralType.LT_BOOL }, { LITERAL_false, LiteralType.LT_BOOL },
            { DATE_TOKEN, LiteralType.LT_DATE }, { TIME_TOKEN, LiteralType.LT_TIME }
        };
        // besides identifiers, these words may name a variable, a member or a function
        private static readonly int[] _names = { IDENTIFIER, LITERAL_system, LITERAL_type, LITERAL_close, LITERAL_open, LITERAL_update, LITERAL_describe, LITERAL_create };

        private readonly ExprLexer _lexer;

        public ExprParser(ExprLexer lexer)
        {
            _lexer = lexer;
            _lexer.Next();
        }

        public ExprAssignStmt expressionStatement()
        {
            ExprAssignStmt stmt = new ExprAssignStmt();
            stmt.Left = Postfix();
            stmt.Left.IsLValue = true;
            Match(EQUAL);
            stmt.Op = AssignmentOperator.AO_EQUAL;
            stmt.Right = Or();
            Match(EOF);
            return stmt;
        }

        private ExprExpression Or() => Binary(And, LITERAL_or);
        private ExprExpression And() => Binary(Not, LITERAL_and);
        private ExprExpression Not() => Accept(LITERAL_not) ? new ExprUnary { Op = UnaryOperator.UO_NOT, Expr = Not() } : Comparison();
        private ExprExpression Comparison() => Binary(Sum, EQUAL, NEQ, GT, LT_, GE, LE);
        private ExprExpression Sum() => Binary(Product, PLUS, DASH);
        private ExprExpression Product() => Binary(Power, STAR, SLASH);
        private ExprExpression Power() => Binary(Sign, CARET);

        private ExprExpression Sign()
        {
            if (Accept(PLUS))
                return new ExprUnary { Op = UnaryOperator.UO_PLUS, Expr = Sign() };
            if (Accept(DASH))
                return new ExprUnary { Op = UnaryOperator.UO_DASH, Expr = Sign() };
            return Postfix();
        }

        private ExprExpression Binary(Func<ExprExpression> operand, params int[] operators)
        {
            ExprExpression left = operand();
            while (Array.IndexOf(operators, _lexer.Type) >= 0)
            {
                BinaryOperator op = _binary[_lexer.Type];
                _lexer.Next();
                left = new ExprBinary(op) { Left = left, Right = operand() };
            }
            return left;
        }

        // a primary followed by any number of ".member" and "[index, ...]"
        private ExprExpression Postfix()
        {
            ExprExpression expr = Primary();
            while (true)
            {
                if (Accept(DOT))
                    expr = Member(expr);
                else if (Accept(LBRAC))
                {
                    ExprArray array = new ExprArray { Array = expr };
                    do
                        array.addIndex(Or());
                    while (Accept(COMMA));
                    Match(RBRAC);
                    expr = array;
                }
                else
                    return expr;
            }
        }

        private ExprExpression Primary()
        {
            int type = _lexer.Type;
            string text = _lexer.Text;
            if (_literals.TryGetValue(type, out LiteralType lt))
            {
                _lexer.Next();
                return new ExprLiteral(text, lt);
            }
            if (Accept(LPAREN))
            {
                ExprExpression expr = Or();
                Match(RPAREN);
                return expr;
            }
            if (Accept(ENUM_TOKEN))
                return new ExprEnum(new ExprName(text));
            if (Accept(LITERAL_this))
                return new ExprThis();
            if (Accept(LITERAL_parent))
                return new ExprParent();
            if (Accept(LITERAL_super))
                return new ExprSuper();
            return Member(null);
        }

        // [::] [call keywords] name [( [ref] argument, ... )], of the object obj when it is not null
        private ExprExpression Member(ExprExpression obj)
        {
            bool global = obj == null && Accept(COLONCOLON);
            FunctionCallSpec spec = new FunctionCallSpec { _object = obj };
            while (_lexer.Type >= LITERAL_function && _lexer.Type <= LITERAL_dynamic)
            {
                spec._keywords.Add((FunctionCallKeyword)(_lexer.Type - LITERAL_function));
                _lexer.Next();
            }
            if (Array.IndexOf(_names, _lexer.Type) < 0)
                throw new FormatException("a name is expected, not '" + _lexer.Text + "'");
            ExprName name = new ExprName(_lexer.Text) { InGlobalScope = global };
            _lexer.Next();
            if (spec._keywords.Count == 0 && _lexer.Type != LPAREN)
                return obj == null ? (ExprExpression)new ExprIdentifier(name) : new ExprDot { Left = obj, Right = new ExprIdentifier(name) };
            spec._name = name;
            Match(LPAREN);
            if (_lexer.Type != RPAREN)
            {
                do
                {
                    bool byRef = Accept(LITERAL_ref);
                    spec._arguments.addExpression(new ExprActualArgument(Or(), byRef));
                }
                while (Accept(COMMA));
            }
            Match(RPAREN);
            return new ExprFunctionCall(spec);
        }

        private bool Accept(int type)
        {
            if (_lexer.Type != type)
                return false;
            _lexer.Next();
            return true;
        }

        private void Match(int type)
        {
            if (!Accept(type))
                throw new FormatException("unexpected '" + _lexer.Text + "'");
        }
    }
}
