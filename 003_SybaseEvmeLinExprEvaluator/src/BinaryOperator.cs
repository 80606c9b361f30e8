/*
 * Codes for the binary boolean, arithmetic and comparison operators an expression can contain.
 */
namespace Sybase.EvmeLin.ExprEvaluator
{
	public enum BinaryOperator { BO_OR, BO_AND, BO_PLUS, BO_DASH, BO_STAR, BO_SLASH, BO_CARET, BO_EQUAL, BO_NEG, BO_GT, BO_LT, BO_GE, BO_LE};
}
