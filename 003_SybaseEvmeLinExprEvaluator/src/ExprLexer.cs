using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using static Sybase.EvmeLin.ExprEvaluator.ExprTokenTypes;

namespace Sybase.EvmeLin.ExprEvaluator
{
    /// <summary>
    /// Splits the text of a statement into the tokens of ExprTokenTypes.
    /// Type and Text hold the current token; Next() moves on to the following one.
    /// </summary>
    public class ExprLexer
    {
        // white space, comments and the line continuation '&'
        private static readonly Regex _skip = new Regex(@"\G(\s|//[^\n]*|/\*.*?\*/|&[ \t]*\r?\n)*", RegexOptions.Singleline);
        private static readonly Regex _date = new Regex(@"\G\d{4}-\d{1,2}-\d{1,2}(?![\w.])");
        private static readonly Regex _time = new Regex(@"\G\d{1,2}:\d{2}(:\d{2}(\.\d{1,6})?)?(?![\w.])");
        private static readonly Regex _number = new Regex(@"\G(\d+(\.\d*)?|\.\d+)([eE][+-]?\d+)?");
        private static readonly Regex _name = new Regex(@"\G[\p{L}_][\p{L}\d_$#%]*(!?)");
        private static readonly string[] _operators = { "::", "<>", ">=", "<=", "=", ">", "<", "+", "-", "*", "/", "^", "(", ")", "[", "]", ",", "." };
        private static readonly int[] _operatorTypes = { COLONCOLON, NEQ, GE, LE, EQUAL, GT, LT_, PLUS, DASH, STAR, SLASH, CARET, LPAREN, RPAREN, LBRAC, RBRAC, COMMA, DOT };

        private readonly string _input;
        private int _pos;

        public int Type;
        public string Text;

        public ExprLexer(TextReader reader)
        {
            _input = reader.ReadToEnd();
        }

        public void Next()
        {
            _pos += _skip.Match(_input, _pos).Length;
            Match m;
            if (_pos == _input.Length)
                Set(EOF, "", 0);
            else if (_input[_pos] == '"' || _input[_pos] == '\'')
                ReadString(_input[_pos]);
            else if ((m = _date.Match(_input, _pos)).Success)
                Set(DATE_TOKEN, m.Value, m.Length);
            else if ((m = _time.Match(_input, _pos)).Success)
                Set(TIME_TOKEN, m.Value, m.Length);
            else if ((m = _number.Match(_input, _pos)).Success)
                Set(NumberType(m), m.Value, m.Length);
            else if ((m = _name.Match(_input, _pos)).Success)
            {
                string name = m.Value.TrimEnd('!'), word = name.ToLowerInvariant();
                if (m.Groups[1].Length > 0)
                    Set(ENUM_TOKEN, name, m.Length);
                else if (ReservedKeyword.isRK(word))
                    Set((int)typeof(ExprTokenTypes).GetField("LITERAL_" + word).GetValue(null), name, m.Length);
                else
                    Set(IDENTIFIER, name, m.Length);
            }
            else
            {
                int i = Array.FindIndex(_operators, o => string.CompareOrdinal(_input, _pos, o, 0, o.Length) == 0);
                if (i < 0)
                    throw new FormatException("unexpected character '" + _input[_pos] + "' at " + _pos);
                Set(_operatorTypes[i], _operators[i], _operators[i].Length);
            }
        }

        private void Set(int type, string text, int length)
        {
            Type = type;
            Text = text;
            _pos += length;
        }

        // a whole number takes the smallest of integer, long and longlong that holds it; one with a point is a decimal;
        // one with an exponent is a real when a real holds it exactly, else a double
        private static int NumberType(Match m)
        {
            if (m.Groups[3].Success)
            {
                double d = double.Parse(m.Value, CultureInfo.InvariantCulture);
                return (double)(float)d == d ? FLOAT_TOKEN : DOUBLE_TOKEN;
            }
            if (m.Value.Contains(".") || !long.TryParse(m.Value, out long l))
                return DECIMAL_TOKEN;
            return l <= short.MaxValue ? INT_TOKEN : l <= int.MaxValue ? LONG_TOKEN : LONGLONG_TOKEN;
        }

        // '~' escapes the next character: ~n ~t ~v ~r ~f ~b are control characters, any other stands for itself
        private void ReadString(char quote)
        {
            StringBuilder text = new StringBuilder();
            int i = _pos + 1;
            for (; i < _input.Length && _input[i] != quote; i++)
            {
                if (_input[i] == '~' && i + 1 < _input.Length)
                {
                    int e = "ntvrfb".IndexOf(_input[++i]);
                    text.Append(e >= 0 ? "\n\t\v\r\f\b"[e] : _input[i]);
                }
                else
                    text.Append(_input[i]);
            }
            if (i >= _input.Length)
                throw new FormatException("unterminated string at " + _pos);
            Set(quote == '"' ? STRING_TOKEN : SQ_STRING_TOKEN, text.ToString(), i + 1 - _pos);
        }
    }
}
