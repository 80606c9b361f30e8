/*
 * Runtime arithmetic, comparison and boolean operators over boxed operand values, each returning a
 * boxed result. Each binary method that works on the operands directly first rejects nulls. It
 * then maps each operand's runtime type to an OpType through ToOpType and rejects the categories
 * the operator does not support. When the two categories differ, it takes the one MaxOp ranks
 * higher as the common type, converts both operands to it with System.Convert, and applies the C#
 * operator inside a switch. Neg, Ge and Le are built by calling Equal, Gt and Lt rather than
 * repeating a switch.
 */
using System;

namespace Sybase.EvmeLin.ExprEvaluator
{
    /// <summary>
    /// Holds no fields; every method takes boxed values and returns a new boxed result, so calls
    /// share nothing and need no particular order.
    /// </summary>
    public static class CalculateOp
    {
        /// <summary>
        /// Classifies a runtime type by comparing its full name against the built-in numeric, char,
        /// bool and string types. Because the match is by exact name, an enum value yields its own
        /// enum type name and lands in OE_CLASS, as do DateTime, arrays and any user type. A boxed
        /// Nullable&lt;int&gt; arrives as System.Int32, since boxing unwraps a nullable that has a
        /// value.
        /// </summary>
        private static OpType ToOpType(Type t)
        {
            OpType type;
            switch (t.FullName)
            {
                case "System.SByte":
                    type = OpType.OE_SBYTE;
                    break;
                case "System.Byte":
                    type = OpType.OE_BYTE;
                    break;
                case "System.Char":
                    type = OpType.OE_CHAR;
                    break;
                case "System.Int16":
                    type = OpType.OE_SHORT;
                    break;
                case "System.UInt16":
                    type = OpType.OE_USHORT;
                    break;
                case "System.Int32":
                    type = OpType.OE_INT;
                    break;
                case "System.UInt32":
                    type = OpType.OE_UINT;
                    break;
                case "System.Int64":
                    type = OpType.OE_LONG;
                    break;
                case "System.UInt64":
                    type = OpType.OE_ULONG;
                    break;
                case "System.Single":
                    type = OpType.OE_FLOAT;
                    break;
                case "System.Double":
                    type = OpType.OE_DOUBLE;
                    break;
                case "System.Decimal":
                    type = OpType.OE_DECIMAL;
                    break;
                case "System.Boolean":
                    type = OpType.OE_BOOL;
                    break;
                case "System.String":
                    type = OpType.OE_STRING;
                    break;
                // Every operator method treats OE_CLASS as unsupported, so anything reaching this
                // default is rejected later with an ArgumentException.
                default:
                    type = OpType.OE_CLASS;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Chooses the common type for a mixed pair by plain comparison of the underlying enum
        /// values. Which type wins, and so whether a mixed pair is handled as integers or as
        /// floating point, depends entirely on the declaration order of OpType; reordering that
        /// enum changes every mixed-type result in this class.
        /// </summary>
        private static OpType MaxOp(OpType lt, OpType rt)
        {
            if (lt > rt)
                return lt;
            else
                return rt;
        }

        /// <summary>
        /// Logical OR of two values that are already evaluated: both arguments exist before the
        /// call, so the right side cannot be skipped here even when the left is true. Only boxed
        /// bools pass; a string such as "true" or the number 1 maps to OE_STRING or a numeric type
        /// and throws.
        /// </summary>
        public static object Or(object left, object right)
        {
            object res = null;
            if (left == null)
                throw new ArgumentException("cannot be null", "left");
            if (right == null)
                throw new ArgumentException("cannot be null", "right");

            OpType lt = ToOpType(left.GetType());
            OpType rt = ToOpType(right.GetType());

            if (lt != OpType.OE_BOOL)
                throw new ArgumentException("type is not bool", "left");
            if (rt != OpType.OE_BOOL)
                throw new ArgumentException("type is not bool", "right");
            // Convert.ToBoolean on a boxed bool simply returns that bool, so no parsing or numeric
            // conversion happens at this point.
            res = Convert.ToBoolean(left) || Convert.ToBoolean(right);

            return res;
        }

        /// <summary>
        /// Logical AND with the same rules as Or: both operands must be boxed bools, null throws,
        /// and the result is a boxed bool; for example And(true, false) returns false.
        /// </summary>
        public static object And(object left, object right)
        {
            object res = null;
            if (left == null)
                throw new ArgumentException("cannot be null", "left");
            if (right == null)
                throw new ArgumentException("cannot be null", "right");

            OpType lt = ToOpType(left.GetType());
            OpType rt = ToOpType(right.GetType());

            if (lt != OpType.OE_BOOL)
                throw new ArgumentException("type is not bool", "left");
            if (rt != OpType.OE_BOOL)
                throw new ArgumentException("type is not bool", "right");
            res = Convert.ToBoolean(left) && Convert.ToBoolean(right);

            return res;
        }

        /// <summary>
        /// Equality across the supported categories. Two strings compare with the string ==
        /// operator, which is ordinal and case-sensitive, and two bools compare directly. Numeric
        /// operands of different categories are both converted to the category MaxOp selects. A
        /// string or bool may only meet its own kind, so Equal("1", 1) and Equal(true, 1) both
        /// throw instead of returning false.
        /// </summary>
        public static object Equal(object left, object right)
        {
            object res = null;
            if (left == null)
                throw new ArgumentException("cannot be null", "left");
            if (right == null)
                throw new ArgumentException("cannot be null", "right");
            OpType lt = ToOpType(left.GetType());
            OpType rt = ToOpType(right.GetType());

            if (lt == OpType.OE_CLASS || rt == OpType.OE_CLASS)
                throw new ArgumentException("cannot be class");

            // Same-category pairs skip promotion, so a string pair or a bool pair reaches its own
            // switch case only through this path.
            if (lt != rt)
            {
                if (lt == OpType.OE_STRING || rt == OpType.OE_STRING)
                    throw new ArgumentException("cannot be string");
                else if (lt == OpType.OE_BOOL || rt == OpType.OE_BOOL)
                    throw new ArgumentException("cannot be bool");
                else
                {
                    // Both operands are later converted to this common type with Convert. That
                    // throws OverflowException when a value lies outside the chosen type's range,
                    // such as a negative value converted to an unsigned type. It throws
                    // InvalidCastException for pairs Convert cannot handle, such as between Char
                    // and a floating-point or decimal type.
                    lt = MaxOp(lt, rt);
                }
            }

            // Each case converts both operands to the chosen type and boxes the outcome of ==; a
            // NaN float or double on either side makes the result false, even when compared with
            // itself.
            switch (lt)
            {
                case OpType.OE_BOOL:
                    if (Convert.ToBoolean(left) == Convert.ToBoolean(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_SBYTE:
                    if (Convert.ToSByte(left) == Convert.ToSByte(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_BYTE:
                    if (Convert.ToByte(left) == Convert.ToByte(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_CHAR:
                    if (Convert.ToChar(left) == Convert.ToChar(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_SHORT:
                    if (Convert.ToInt16(left) == Convert.ToInt16(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_USHORT:
                    if (Convert.ToUInt16(left) == Convert.ToUInt16(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_INT:
                    if (Convert.ToInt32(left) == Convert.ToInt64(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_UINT:
                    if (Convert.ToUInt32(left) == Convert.ToUInt32(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_LONG:
                    if (Convert.ToInt64(left) == Convert.ToInt64(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_ULONG:
                    if (Convert.ToUInt64(left) == Convert.ToUInt64(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_FLOAT:
                    if (Convert.ToSingle(left) == Convert.ToSingle(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_DOUBLE:
                    if (Convert.ToDouble(left) == Convert.ToDouble(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_DECIMAL:
                    if (Convert.ToDecimal(left) == Convert.ToDecimal(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                // Reached only when both operands are strings, because a mixed pair involving a
                // string throws above; Convert.ToString then returns each string unchanged.
                case OpType.OE_STRING:
                    if (Convert.ToString(left) == Convert.ToString(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
            }
            return res;
        }

        /// <summary>
        /// Not-equal: delegates to Equal, so it accepts and rejects exactly the same operands and
        /// throws the same exceptions, then inverts the boxed result; Neg(3, 4) gets false from
        /// Equal and returns true.
        /// </summary>
        public static object Neg(object left, object right)
        {
            object res = Equal(left, right);

            if (Convert.ToBoolean(res))
                res = Convert.ToBoolean(false);
            else
                res = Convert.ToBoolean(true);

            return res;
        }

        /// <summary>
        /// Greater-than for numeric and char operands only; class, string and bool are rejected up
        /// front, so strings cannot be ordered here. Mixed categories are promoted with MaxOp and
        /// converted as in Equal, so the same OverflowException and InvalidCastException cases
        /// apply. For example Gt(7, 3) takes the OE_INT case and returns true, while any comparison
        /// involving NaN returns false.
        /// </summary>
        public static object Gt(object left, object right)
        {
            object res = null;
            if (left == null)
                throw new ArgumentException("cannot be null", "left");
            if (right == null)
                throw new ArgumentException("cannot be null", "right");

            OpType lt = ToOpType(left.GetType());
            OpType rt = ToOpType(right.GetType());

            if (lt == OpType.OE_CLASS || rt == OpType.OE_CLASS
                    || lt == OpType.OE_STRING || rt == OpType.OE_STRING
                    || lt == OpType.OE_BOOL || rt == OpType.OE_BOOL)
                throw new ArgumentException("cannot be class,string or bool");

            if (lt != rt)
                lt = MaxOp(lt, rt);

            switch (lt)
            {
                case OpType.OE_SBYTE:
                    if (Convert.ToSByte(left) > Convert.ToSByte(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_BYTE:
                    if (Convert.ToByte(left) > Convert.ToByte(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                // Chars compare by their UTF-16 code values, so Gt('b', 'a') is true because 98 >
                // 97.
                case OpType.OE_CHAR:
                    if (Convert.ToChar(left) > Convert.ToChar(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_SHORT:
                    if (Convert.ToInt16(left) > Convert.ToInt16(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_USHORT:
                    if (Convert.ToUInt16(left) > Convert.ToUInt16(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_INT:
                    if (Convert.ToInt32(left) > Convert.ToInt64(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_UINT:
                    if (Convert.ToUInt32(left) > Convert.ToUInt32(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_LONG:
                    if (Convert.ToInt64(left) > Convert.ToInt64(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_ULONG:
                    if (Convert.ToUInt64(left) > Convert.ToUInt64(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_FLOAT:
                    if (Convert.ToSingle(left) > Convert.ToSingle(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_DOUBLE:
                    if (Convert.ToDouble(left) > Convert.ToDouble(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_DECIMAL:
                    if (Convert.ToDecimal(left) > Convert.ToDecimal(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
            }

            return res;
        }

        /// <summary>
        /// Greater-or-equal as the OR of Gt and Equal. Gt runs first and throws for class, string
        /// or bool operands, so Equal's acceptance of strings and bools never takes effect here.
        /// When Gt succeeds, Equal is also called and the operands are converted twice; Ge(5, 5)
        /// gets false from Gt and true from Equal and returns true.
        /// </summary>
        public static object Ge(object left, object right)
        {
            object gt = Gt(left, right);
            object eq = Equal(left, right);
            bool gtb = Convert.ToBoolean(gt);
            bool eqb = Convert.ToBoolean(eq);
            object res = new object();
            res = Convert.ToBoolean(gtb || eqb);
            return res;
        }

        /// <summary>
        /// Less-than, mirroring Gt: null, class, string and bool operands throw, mixed categories
        /// are promoted through MaxOp, and each case boxes the outcome of &lt;. Lt(2.5, 3.0) takes
        /// the OE_DOUBLE case and returns true.
        /// </summary>
        public static object Lt(object left, object right)
        {
            object res = null;
            if (left == null)
                throw new ArgumentException("cannot be null", "left");
            if (right == null)
                throw new ArgumentException("cannot be null", "right");
            OpType lt = ToOpType(left.GetType());
            OpType rt = ToOpType(right.GetType());
            if (lt == OpType.OE_CLASS || rt == OpType.OE_CLASS
                    || lt == OpType.OE_STRING || rt == OpType.OE_STRING
                    || lt == OpType.OE_BOOL || rt == OpType.OE_BOOL)
                throw new ArgumentException("cannot be class,string or bool");

            if (lt != rt)
                lt = MaxOp(lt, rt);

            switch (lt)
            {
                case OpType.OE_SBYTE:
                    if (Convert.ToSByte(left) < Convert.ToSByte(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_BYTE:
                    if (Convert.ToByte(left) < Convert.ToByte(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_CHAR:
                    if (Convert.ToChar(left) < Convert.ToChar(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_SHORT:
                    if (Convert.ToInt16(left) < Convert.ToInt16(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_USHORT:
                    if (Convert.ToUInt16(left) < Convert.ToUInt16(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_INT:
                    if (Convert.ToInt32(left) < Convert.ToInt64(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_UINT:
                    if (Convert.ToUInt32(left) < Convert.ToUInt32(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_LONG:
                    if (Convert.ToInt64(left) < Convert.ToInt64(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                // Unsigned cases compare as unsigned, so a UInt64 value of 18446744073709551615
                // counts as greater than 1 rather than negative.
                case OpType.OE_ULONG:
                    if (Convert.ToUInt64(left) < Convert.ToUInt64(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_FLOAT:
                    if (Convert.ToSingle(left) < Convert.ToSingle(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_DOUBLE:
                    if (Convert.ToDouble(left) < Convert.ToDouble(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
                case OpType.OE_DECIMAL:
                    if (Convert.ToDecimal(left) < Convert.ToDecimal(right))
                        res = Convert.ToBoolean(true);
                    else
                        res = Convert.ToBoolean(false);
                    break;
            }

            return res;
        }

        /// <summary>
        /// Less-or-equal as the OR of Lt and Equal, with Lt's checks applied first, so strings and
        /// bools throw even though Equal alone would accept them; Le(4, 4) returns true through the
        /// Equal branch.
        /// </summary>
        public static object Le(object left, object right)
        {
            object lt = Lt(left, right);
            object eq = Equal(left, right);
            bool ltb = Convert.ToBoolean(lt);
            bool eqb = Convert.ToBoolean(eq);
            object res = new object();
            res = Convert.ToBoolean(ltb || eqb);
            return res;
        }

        /// <summary>
        /// Addition for numeric and char operands, and concatenation when both operands are
        /// strings. A string mixed with any other type throws rather than being converted to text,
        /// and bools and class types are rejected before that check. C# type rules decide the boxed
        /// result type, so the caller may receive a wider type than either operand.
        /// </summary>
        public static object Plus(object left, object right)
        {
            object res = null;
            if (left == null)
                throw new ArgumentException("cannot be null", "left");
            if (right == null)
                throw new ArgumentException("cannot be null", "right");
            OpType lt = ToOpType(left.GetType());
            OpType rt = ToOpType(right.GetType());
            if (lt == OpType.OE_BOOL || rt == OpType.OE_BOOL 
                    || lt == OpType.OE_CLASS || rt == OpType.OE_CLASS)
                throw new ArgumentException("cannot be class or bool");
            if (lt != rt)
            {
                // Only a pair of two strings reaches the OE_STRING case; Plus("ab", 1) throws
                // here.
                if (lt == OpType.OE_STRING || rt == OpType.OE_STRING)
                    throw new ArgumentException("cannot be string");
                lt = MaxOp(lt, rt);
            }
            switch (lt)
            {
                // C# promotes sbyte, byte, char, short and ushort to int before adding, so these
                // cases box an int that cannot overflow: Plus((byte)200, (byte)100) returns int
                // 300, not a wrapped byte.
                case OpType.OE_SBYTE:
                    res = Convert.ToSByte(left) + Convert.ToSByte(right);
                    break;
                case OpType.OE_BYTE:
                    res = Convert.ToByte(left) + Convert.ToByte(right);
                    break;
                case OpType.OE_CHAR:
                    res = Convert.ToChar(left) + Convert.ToChar(right);
                    break;
                case OpType.OE_SHORT:
                    res = Convert.ToInt16(left) + Convert.ToInt16(right);
                    break;
                case OpType.OE_USHORT:
                    res = Convert.ToUInt16(left) + Convert.ToUInt16(right);
                    break;
                case OpType.OE_INT:
                    res = Convert.ToInt32(left) + Convert.ToInt64(right);
                    break;
                // uint and ulong sums stay in their own type; in an unchecked context 4294967295u
                // + 1u wraps to 0 instead of throwing.
                case OpType.OE_UINT:
                    res = Convert.ToUInt32(left) + Convert.ToUInt32(right);
                    break;
                case OpType.OE_LONG:
                    res = Convert.ToInt64(left) + Convert.ToInt64(right);
                    break;
                case OpType.OE_ULONG:
                    res = Convert.ToUInt64(left) + Convert.ToUInt64(right);
                    break;
                // float and double sums overflow to infinity rather than throwing.
                case OpType.OE_FLOAT:
                    res = Convert.ToSingle(left) + Convert.ToSingle(right);
                    break;
                case OpType.OE_DOUBLE:
                    res = Convert.ToDouble(left) + Convert.ToDouble(right);
                    break;
                // decimal addition throws OverflowException when the sum exceeds the decimal
                // range, whatever the checked setting.
                case OpType.OE_DECIMAL:
                    res = Convert.ToDecimal(left) + Convert.ToDecimal(right);
                    break;
                // Concatenation of two strings: Plus("ab", "cd") returns "abcd".
                case OpType.OE_STRING:
                    res = Convert.ToString(left) + Convert.ToString(right);
                    break;
            }

            return res;
        }

        /// <summary>
        /// Subtraction for numeric and char operands; strings, bools and class types throw, and
        /// mixed categories are promoted through MaxOp and converted as in the other operators.
        /// </summary>
        public static object DASH(object left, object right)
        {
            object res = null;
            if (left == null)
                throw new ArgumentException("cannot be null", "left");
            if (right == null)
                throw new ArgumentException("cannot be null", "right");
            OpType lt = ToOpType(left.GetType());
            OpType rt = ToOpType(right.GetType());
            if (lt == OpType.OE_CLASS || rt == OpType.OE_CLASS
                    || lt == OpType.OE_STRING || rt == OpType.OE_STRING
                    || lt == OpType.OE_BOOL || rt == OpType.OE_BOOL)
                throw new ArgumentException("cannot be class, string or bool");
            if (lt != rt)
            {
                lt = MaxOp(lt, rt);
            }
            switch (lt)
            {
                // Small integer types are promoted to int, so the result can go negative even for
                // unsigned or char inputs: (byte)3 minus (byte)5 returns int -2, and 'a' minus 'A'
                // returns int 32.
                case OpType.OE_SBYTE:
                    res = Convert.ToSByte(left) - Convert.ToSByte(right);
                    break;
                case OpType.OE_BYTE:
                    res = Convert.ToByte(left) - Convert.ToByte(right);
                    break;
                case OpType.OE_CHAR:
                    res = Convert.ToChar(left) - Convert.ToChar(right);
                    break;
                case OpType.OE_SHORT:
                    res = Convert.ToInt16(left) - Convert.ToInt16(right);
                    break;
                case OpType.OE_USHORT:
                    res = Convert.ToUInt16(left) - Convert.ToUInt16(right);
                    break;
                case OpType.OE_INT:
                    res = Convert.ToInt32(left) - Convert.ToInt64(right);
                    break;
                // uint and ulong differences stay unsigned, so 3u minus 5u wraps to 4294967294 in
                // an unchecked context.
                case OpType.OE_UINT:
                    res = Convert.ToUInt32(left) - Convert.ToUInt32(right);
                    break;
                case OpType.OE_LONG:
                    res = Convert.ToInt64(left) - Convert.ToInt64(right);
                    break;
                case OpType.OE_ULONG:
                    res = Convert.ToUInt64(left) - Convert.ToUInt64(right);
                    break;
                case OpType.OE_FLOAT:
                    res = Convert.ToSingle(left) - Convert.ToSingle(right);
                    break;
                case OpType.OE_DOUBLE:
                    res = Convert.ToDouble(left) - Convert.ToDouble(right);
                    break;
                case OpType.OE_DECIMAL:
                    res = Convert.ToDecimal(left) - Convert.ToDecimal(right);
                    break;
            }

            return res;
        }

        /// <summary>
        /// Multiplication with the same operand rules as DASH. sbyte, byte and short operands
        /// multiply as ints and always fit, e.g. (byte)200 times (byte)200 gives int 40000. char
        /// and ushort products are also ints, but 65535 times 65535 exceeds int.MaxValue. uint,
        /// long and ulong products wrap in an unchecked context, and decimal products beyond its
        /// range throw OverflowException.
        /// </summary>
        public static object STAR(object left, object right)
        {
            object res = null;
            if (left == null)
                throw new ArgumentException("cannot be null", "left");
            if (right == null)
                throw new ArgumentException("cannot be null", "right");
            OpType lt = ToOpType(left.GetType());
            OpType rt = ToOpType(right.GetType());
            if (lt == OpType.OE_CLASS || rt == OpType.OE_CLASS
                    || lt == OpType.OE_STRING || rt == OpType.OE_STRING
                    || lt == OpType.OE_BOOL || rt == OpType.OE_BOOL)
                throw new ArgumentException("cannot be class, string or bool");
            if (lt != rt)
            {
                lt = MaxOp(lt, rt);
            }
            switch (lt)
            {
                case OpType.OE_SBYTE:
                    res = Convert.ToSByte(left) * Convert.ToSByte(right);
                    break;
                case OpType.OE_BYTE:
                    res = Convert.ToByte(left) * Convert.ToByte(right);
                    break;
                case OpType.OE_CHAR:
                    res = Convert.ToChar(left) * Convert.ToChar(right);
                    break;
                case OpType.OE_SHORT:
                    res = Convert.ToInt16(left) * Convert.ToInt16(right);
                    break;
                case OpType.OE_USHORT:
                    res = Convert.ToUInt16(left) * Convert.ToUInt16(right);
                    break;
                case OpType.OE_INT:
                    res = Convert.ToInt32(left) * Convert.ToInt64(right);
                    break;
                case OpType.OE_UINT:
                    res = Convert.ToUInt32(left) * Convert.ToUInt32(right);
                    break;
                case OpType.OE_LONG:
                    res = Convert.ToInt64(left) * Convert.ToInt64(right);
                    break;
                case OpType.OE_ULONG:
                    res = Convert.ToUInt64(left) * Convert.ToUInt64(right);
                    break;
                // float and double products overflow to infinity rather than throwing.
                case OpType.OE_FLOAT:
                    res = Convert.ToSingle(left) * Convert.ToSingle(right);
                    break;
                case OpType.OE_DOUBLE:
                    res = Convert.ToDouble(left) * Convert.ToDouble(right);
                    break;
                case OpType.OE_DECIMAL:
                    res = Convert.ToDecimal(left) * Convert.ToDecimal(right);
                    break;
            }
            return res;
        }

        /// <summary>
        /// Division with the same operand rules as DASH and STAR. Integer cases truncate toward
        /// zero, so 7 divided by 2 gives 3 and -7 divided by 2 gives -3. float and double produce
        /// infinity or NaN for a zero divisor, while the integer and decimal cases throw
        /// DivideByZeroException.
        /// </summary>
        public static object SLASH(object left, object right)
        {
            object res = null;
            if (left == null)
                throw new ArgumentException("cannot be null", "left");
            if (right == null)
                throw new ArgumentException("cannot be null", "right");
            OpType lt = ToOpType(left.GetType());
            OpType rt = ToOpType(right.GetType());
            if (lt == OpType.OE_CLASS || rt == OpType.OE_CLASS
                    || lt == OpType.OE_STRING || rt == OpType.OE_STRING
                    || lt == OpType.OE_BOOL || rt == OpType.OE_BOOL)
                throw new ArgumentException("cannot be class, string or bool");
            if (lt != rt)
            {
                lt = MaxOp(lt, rt);
            }
            switch (lt)
            {
                // sbyte, byte, char, short and ushort quotients are boxed as int because of C#
                // promotion.
                case OpType.OE_SBYTE:
                    res = Convert.ToSByte(left) / Convert.ToSByte(right);
                    break;
                case OpType.OE_BYTE:
                    res = Convert.ToByte(left) / Convert.ToByte(right);
                    break;
                case OpType.OE_CHAR:
                    res = Convert.ToChar(left) / Convert.ToChar(right);
                    break;
                case OpType.OE_SHORT:
                    res = Convert.ToInt16(left) / Convert.ToInt16(right);
                    break;
                case OpType.OE_USHORT:
                    res = Convert.ToUInt16(left) / Convert.ToUInt16(right);
                    break;
                case OpType.OE_INT:
                    res = Convert.ToInt32(left) / Convert.ToInt64(right);
                    break;
                case OpType.OE_UINT:
                    res = Convert.ToUInt32(left) / Convert.ToUInt32(right);
                    break;
                case OpType.OE_LONG:
                    res = Convert.ToInt64(left) / Convert.ToInt64(right);
                    break;
                case OpType.OE_ULONG:
                    res = Convert.ToUInt64(left) / Convert.ToUInt64(right);
                    break;
                case OpType.OE_FLOAT:
                    res = Convert.ToSingle(left) / Convert.ToSingle(right);
                    break;
                case OpType.OE_DOUBLE:
                    res = Convert.ToDouble(left) / Convert.ToDouble(right);
                    break;
                // decimal division rounds to the nearest representable value, so 1 divided by 3
                // gives 0.3333333333333333333333333333.
                case OpType.OE_DECIMAL:
                    res = Convert.ToDecimal(left) / Convert.ToDecimal(right);
                    break;
            }
            return res;
        }

        /// <summary>
        /// Unary minus for a single numeric or char value. It rejects null and every OpType from
        /// OE_CLASS through OE_BOOL by enum value, a range the exception message describes as
        /// class, string or bool, so the check depends on the declaration order of OpType. Small
        /// integer types and char come back as int, uint as long and ulong as decimal, so negation
        /// never wraps for those unsigned inputs.
        /// </summary>
        public static object unaryDash(object e)
        {
            object res = null;
            if (e == null)
                throw new ArgumentException("cannot be null", "e");
            OpType et = ToOpType(e.GetType());
            if (et >= OpType.OE_CLASS && et <= OpType.OE_BOOL)
                throw new ArgumentException("cannot be class, string or bool");
            switch (et)
            {
                // Subtracting from the int literal 0 promotes these operands to int:
                // unaryDash((byte)200) returns int -200 and unaryDash('A') returns int -65.
                case OpType.OE_SBYTE:
                    res = 0 - Convert.ToSByte(e);
                    break;
                case OpType.OE_BYTE:
                    res = 0 - Convert.ToByte(e);
                    break;
                case OpType.OE_CHAR:
                    res = 0 - Convert.ToChar(e);
                    break;
                case OpType.OE_SHORT:
                    res = 0 - Convert.ToInt16(e);
                    break;
                case OpType.OE_USHORT:
                    res = 0 - Convert.ToUInt16(e);
                    break;
                // 0 - int.MinValue wraps back to int.MinValue in an unchecked context.
                case OpType.OE_INT:
                    res = 0 - Convert.ToInt32(e);
                    break;
                // Unary minus on a uint widens it to long, so 4000000000u becomes -4000000000L
                // rather than wrapping.
                case OpType.OE_UINT:
                    res = -Convert.ToUInt32(e);
                    break;
                case OpType.OE_LONG:
                    res = 0 - Convert.ToInt64(e);
                    break;
                // ulong is read as decimal so that values above long.MaxValue still negate
                // exactly; 18446744073709551615 becomes decimal -18446744073709551615.
                case OpType.OE_ULONG:
                    res = 0 - Convert.ToDecimal(e);
                    break;
                // 0 - 0.0 is positive zero, so a zero input of either sign never comes back as
                // -0.0, while NaN stays NaN.
                case OpType.OE_FLOAT:
                    res = 0 - Convert.ToSingle(e);
                    break;
                case OpType.OE_DOUBLE:
                    res = 0 - Convert.ToDouble(e);
                    break;
                case OpType.OE_DECIMAL:
                    res = 0 - Convert.ToDecimal(e);
                    break;
            }
            return res;
        }

        /// <summary>
        /// Logical negation of a single boxed bool; null and any non-bool value, including the
        /// strings "true" and "false", throw ArgumentException, and unaryNot(false) returns true.
        /// </summary>
        public static object unaryNot(object e)
        {
            object res = null;
            if (e == null)
                throw new ArgumentException("cannot be null", "e");
            OpType et = ToOpType(e.GetType());
            if (et != OpType.OE_BOOL)
                throw new ArgumentException("cannot be bool");
            res = !Convert.ToBoolean(e);
            return res;
        }
    }
}
