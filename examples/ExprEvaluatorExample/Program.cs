// Example caller of Sybase.EvmeLin.ExprEvaluator: it does the part of the IDE that hands the evaluator
// the values of names. Usage: ExprEvaluatorExample.exe "expression" [name=value ...]
// A name is a variable (x=5), a member (o.x=5), an array element (a[1,2]=5) or a function call (f(1)=5).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sybase.EvmeLin.ExprEvaluator;

static class Program
{
    static readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: ExprEvaluatorExample \"expression\" [name=value ...]");
            return 2;
        }
        foreach (string arg in args.Skip(1))
        {
            int i = arg.IndexOf('=');
            _values[arg.Substring(0, i)] = arg.Substring(i + 1);
        }
        IExprEvaluate evaluator = new ExprEvaluate();
        evaluator.SetCallBack(Answer);
        if (!evaluator.Parse(args[0]))
        {
            Console.Error.WriteLine("cannot parse: " + args[0]);
            return 1;
        }
        object value = evaluator.Evaluate();
        if (value == null)
        {
            Console.Error.WriteLine("cannot evaluate: " + args[0]);
            return 1;
        }
        Console.WriteLine(Convert.ToString(value, CultureInfo.InvariantCulture));
        return 0;
    }

    // A member is looked up under the path of its object, which the answer for the object leaves in _dummy.
    static bool Answer(ref ExprField field)
    {
        string key = field._type == ExprFieldType.FT_ARRAY ? (string)field._dummy
            : field._dummy == null ? field._name : field._dummy + "." + field._name;
        if (field._type == ExprFieldType.FT_ARRAY)
            key += "[" + string.Join(",", field._index) + "]";
        if (field._type == ExprFieldType.FT_FUNCTION)
            key += "(" + string.Join(",", field._argulist) + ")";
        field._dummy = key;
        if (_values.TryGetValue(key, out string text))
        {
            field._value = ValueOf(text);
            return true;
        }
        // an array or an object is known when one of its elements or members is given
        field._value = null;
        return _values.Keys.Any(k => k.StartsWith(key + "[", StringComparison.OrdinalIgnoreCase) || k.StartsWith(key + ".", StringComparison.OrdinalIgnoreCase));
    }

    static object ValueOf(string text)
    {
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
            return i;
        if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
            return d;
        if (bool.TryParse(text, out bool b))
            return b;
        return text;
    }
}
