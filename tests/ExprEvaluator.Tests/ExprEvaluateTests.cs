/*
 * Tests ExprEvaluate, which turns expression text into a tree with Parse and computes it with
 * Evaluate. Evaluate asks a callback for every name, array element and function call it meets.
 * Answer plays that callback: it records each request in _asked and builds a key from the field's
 * kind, name, indices or arguments and any owner found in _dummy. It writes that key back into
 * _dummy and answers a fixed set of keys, returning false otherwise. The tests check results, the
 * fields the evaluator sends, precedence, literal types, failed parses and null results.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Sybase.EvmeLin.ExprEvaluator.Tests
{
    public class ExprEvaluateTests
    {
        // what the callback was asked, in order
        private readonly List<ExprField> _asked = new List<ExprField>();

        // Answers x = 5, s = "cd", u = 5 (unsigned 64-bit), a[2] = 7, f(5, "q") = 30, f(null) = 9, this.n = 3, o.f(1) = 2
        // and the objects this and o (null).
        private bool Answer(ref ExprField ef)
        {
            _asked.Add(ef);
            string owner = ef._dummy as string;
            // Calls become "name(args)" and elements "name[indices]". f(x, 'q') gives "f(5,q)";
            // a[2] gives "a[2]".
            string key = ef._type == ExprFieldType.FT_FUNCTION ? ef._name + "(" + string.Join(",", ef._argulist) + ")"
                : ef._type == ExprFieldType.FT_ARRAY ? ef._name + "[" + string.Join(",", ef._index) + "]" : ef._name;
            // Members and calls are prefixed with their owner's key, e.g. "this.n"; array keys are
            // not.
            if (owner != null && ef._type != ExprFieldType.FT_ARRAY)
                key = owner + "." + key;
            ef._dummy = key;
            switch (key)
            {
                case "x": ef._value = 5; return true;
                case "s": ef._value = "cd"; return true;
                case "u": ef._value = 5UL; return true;
                case "a[2]": ef._value = 7; return true;
                case "f(5,q)": ef._value = 30; return true;
                // string.Join renders a lone null argument as nothing, so "f()" stands for
                // f(null); only that single-null case answers 9.
                case "f()": ef._value = ef._argulist.Count == 1 && ef._argulist[0] == null ? 9 : (object)null; return true;
                case "this.n": ef._value = 3; return true;
                case "o.f(1)": ef._value = 2; return true;
                case "a": case "this": case "o": ef._value = null; return true;
                // Returning false tells the evaluator the name is unknown; the whole expression
                // then yields null.
                default: return false;
            }
        }

        private object Evaluate(string text)
        {
            ExprEvaluate evaluator = new ExprEvaluate();
            evaluator.SetCallBack(Answer);
            Assert.True(evaluator.Parse(text), text);
            return evaluator.Evaluate();
        }

        [Fact]
        public void EvaluatesThroughTheCallback()
        {
            // 1 + 5 * 2 = 11. Converted to long because the numeric result type is not pinned down
            // here.
            Assert.Equal(11L, Convert.ToInt64(Evaluate("1 + x * 2")));
            Assert.Equal("abcd", Evaluate("\"ab\" + s"));
            Assert.Equal(true, Evaluate("x >= 5 and x <> 4"));
            // 7 + 30 = 37. The index arrives as short 2, the type the literal 2 takes, and the
            // arguments arrive as x's int 5 and "q".
            Assert.Equal(37L, Convert.ToInt64(Evaluate("a[2] + f(x, 'q')")));
            ExprField array = _asked.Find(f => f._type == ExprFieldType.FT_ARRAY);
            Assert.Equal(new object[] { (short)2 }, array._index);
            ExprField call = _asked.Find(f => f._type == ExprFieldType.FT_FUNCTION);
            Assert.Equal(new object[] { 5, "q" }, call._argulist);

            ExprEvaluate evaluator = new ExprEvaluate();
            // IsVariable holds only for a bare name; "x + 1" clears it.
            Assert.True(evaluator.Parse("x") && evaluator.IsVariable());
            Assert.True(evaluator.Parse("x + 1"));
            Assert.False(evaluator.IsVariable());
        }

        [Fact]
        public void MembersAndCallsAreAskedUnderTheirObject()
        {
            // "event post" before the call still yields o.f(1) = 2, plus this.n = 3, giving 5. The
            // call is asked with _classObj "o".
            Assert.Equal(5L, Convert.ToInt64(Evaluate("o.event post f(1) + this.n")));
            ExprField call = _asked.Find(f => f._type == ExprFieldType.FT_FUNCTION);
            Assert.Equal("o", call._classObj);
            Assert.Equal("f", call._name);
            _asked.Clear();
            // The leading :: marks the first field as global. y is unknown, so the result is null.
            Assert.Null(Evaluate("::x.y"));
            Assert.True(_asked[0]._inGlobalScope);
            Assert.Equal(new[] { "x", "y" }, _asked.ConvertAll(f => f._name));
        }

        [Theory]
        [InlineData("1 + 2 * 3", 7)]
        [InlineData("(1 + 2) * 3", 9)]
        [InlineData("10 - 4 - 3", 3)]
        [InlineData("2 * 3 ^ 2", 18)]
        [InlineData("2 ^ 3 ^ 2", 64)]
        [InlineData("2 ^ -1", 0.5)]
        [InlineData("-x + 3", -2)]
        [InlineData("-(2 + 3) * +2", -10)]
        public void ArithmeticFollowsPrecedence(string text, double expected)
        {
            Assert.Equal(expected, Convert.ToDouble(Evaluate(text)));
        }

        [Theory]
        [InlineData("not (x > 3)", false)]
        [InlineData("not x > 3 or true", true)]
        [InlineData("true or false and false", true)]
        [InlineData("1 + 1 = 2", true)]
        public void LogicFollowsPrecedence(string text, bool expected)
        {
            Assert.Equal(expected, Evaluate(text));
        }

        [Fact]
        public void LiteralsTakeTheirTypes()
        {
            // Integer literals take the smallest of short, int and long that holds them: 32767 is
            // short, 32768 is int.
            Assert.IsType<short>(Evaluate("32767"));
            Assert.IsType<int>(Evaluate("32768"));
            Assert.IsType<long>(Evaluate("3000000000"));
            Assert.Equal(1.5m, Evaluate("1.5"));
            Assert.Equal(2500f, Evaluate("2.5e3"));
            Assert.Equal(0.1, Evaluate("0.1E0"));
            // ~' yields a quote, ~~ a tilde and ~n a newline.
            Assert.Equal("it's~\n", Evaluate("'it~'s~~~n'"));
            Assert.Equal(new DateTime(2024, 1, 31), Evaluate("2024-01-31"));
            Assert.Equal(new TimeSpan(12, 30, 45), ((DateTime)Evaluate("12:30:45")).TimeOfDay);
        }

        [Fact]
        public void LiteralsReadTheSameInACommaDecimalCulture()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as decimal separator, so literal parsing must not
            // follow the current culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.5m, Evaluate("1.5"));
                Assert.Equal(2500f, Evaluate("2.5e3"));
            }
            finally
            {
                // Restored in finally so later tests on this thread keep the original culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("1 +")]
        [InlineData("(1 + 2")]
        [InlineData("1 2")]
        [InlineData("'open")]
        [InlineData("x # 1")]
        [InlineData("and")]
        public void TextThatDoesNotParseFails(string text)
        {
            Assert.False(new ExprEvaluate().Parse(text));
        }

        [Fact]
        public void AFailedParseLeavesNoEarlierExpression()
        {
            ExprEvaluate evaluator = new ExprEvaluate();
            evaluator.SetCallBack(Answer);
            Assert.True(evaluator.Parse("x"));
            Assert.False(evaluator.Parse("1 +"));
            // A failed Parse discards the earlier "x", so nothing is left to test or evaluate.
            Assert.False(evaluator.IsVariable());
            Assert.Null(evaluator.Evaluate());
        }

        [Fact]
        public void NegatingAnUnsignedLongGivesANegativeNumber()
        {
            // u is 5UL; negation must give -5, not an unsigned wrap-around.
            Assert.Equal(-5L, Convert.ToInt64(Evaluate("-u")));
        }

        [Fact]
        public void ANullArgumentReachesTheCall()
        {
            // o answers null, which is passed on as f's single argument, so the key is "f()" and
            // the result 9.
            Assert.Equal(9, Evaluate("f(o)"));
        }

        [Fact]
        public void UnknownNameEvaluatesToNull()
        {
            Assert.Null(Evaluate("x + unknown"));
        }
    }
}
