/*
 * Codes for assignment operators: ++, --, =, and the compound +=, -=, *=, /= and ^= forms.
 */
namespace Sybase.EvmeLin.ExprEvaluator
{
	public enum AssignmentOperator { AO_PLUSPLUS, AO_MINUSMINUS, AO_EQUAL, AO_PLUSEQUAL, AO_MINUSEQUAL, AO_STAREQUAL, AO_SLASHEQUAL, AO_CARETEQUAL };
}
