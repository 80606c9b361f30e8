/*
 * Kinds of field an expression can refer to: variable, array, function or argument.
 */
namespace Sybase.EvmeLin.ExprEvaluator
{
	public enum ExprFieldType { FT_VAR, FT_ARRAY, FT_FUNCTION, FT_ARGUMENT };
}
