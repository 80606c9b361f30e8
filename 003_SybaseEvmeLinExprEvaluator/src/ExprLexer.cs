using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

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
		private static readonly int[] _operatorTypes = { ExprTokenTypes.COLONCOLON, ExprTokenTypes.NEQ, ExprTokenTypes.GE, ExprTokenTypes.LE,
			ExprTokenTypes.EQUAL, ExprTokenTypes.GT, ExprTokenTypes.LT_, ExprTokenTypes.PLUS, ExprTokenTypes.DASH, ExprTokenTypes.STAR,
			ExprTokenTypes.SLASH, ExprTokenTypes.CARET, ExprTokenTypes.LPAREN, ExprTokenTypes.RPAREN, ExprTokenTypes.LBRAC,
			ExprTokenTypes.RBRAC, ExprTokenTypes.COMMA, ExprTokenTypes.DOT };

		private string _input;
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
			if (_pos == _input.Length)
			{
				Set(ExprTokenTypes.EOF, "", 0);
				return;
			}
			if (_input[_pos] == '"' || _input[_pos] == '\'')
			{
				ReadString(_input[_pos]);
				return;
			}
			Match m = _date.Match(_input, _pos);
			if (m.Success)
			{
				Set(ExprTokenTypes.DATE_TOKEN, m.Value, m.Length);
				return;
			}
			m = _time.Match(_input, _pos);
			if (m.Success)
			{
				Set(ExprTokenTypes.TIME_TOKEN, m.Value, m.Length);
				return;
			}
			m = _number.Match(_input, _pos);
			if (m.Success)
			{
				Set(NumberType(m), m.Value, m.Length);
				return;
			}
			m = _name.Match(_input, _pos);
			if (m.Success)
			{
				string name = m.Value.TrimEnd('!');
				string word = name.ToLowerInvariant();
				if (m.Groups[1].Length > 0)
					Set(ExprTokenTypes.ENUM_TOKEN, name, m.Length);
				else if (ReservedKeyword.isRK(word))
					Set((int)typeof(ExprTokenTypes).GetField("LITERAL_" + word).GetValue(null), name, m.Length);
				else
					Set(ExprTokenTypes.IDENTIFIER, name, m.Length);
				return;
			}
			for (int i = 0; i < _operators.Length; i++)
			{
				if (string.CompareOrdinal(_input, _pos, _operators[i], 0, _operators[i].Length) == 0)
				{
					Set(_operatorTypes[i], _operators[i], _operators[i].Length);
					return;
				}
			}
			throw new FormatException("unexpected character '" + _input[_pos] + "' at " + _pos);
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
				if ((double)(float)d == d)
					return ExprTokenTypes.FLOAT_TOKEN;
				return ExprTokenTypes.DOUBLE_TOKEN;
			}
			long l;
			if (m.Value.Contains(".") || !long.TryParse(m.Value, out l))
				return ExprTokenTypes.DECIMAL_TOKEN;
			if (l <= short.MaxValue)
				return ExprTokenTypes.INT_TOKEN;
			if (l <= int.MaxValue)
				return ExprTokenTypes.LONG_TOKEN;
			return ExprTokenTypes.LONGLONG_TOKEN;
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
					i++;
					int e = "ntvrfb".IndexOf(_input[i]);
					if (e >= 0)
						text.Append("\n\t\v\r\f\b"[e]);
					else
						text.Append(_input[i]);
				}
				else
					text.Append(_input[i]);
			}
			if (i >= _input.Length)
				throw new FormatException("unterminated string at " + _pos);
			Set(quote == '"' ? ExprTokenTypes.STRING_TOKEN : ExprTokenTypes.SQ_STRING_TOKEN, text.ToString(), i + 1 - _pos);
		}
	}
}
