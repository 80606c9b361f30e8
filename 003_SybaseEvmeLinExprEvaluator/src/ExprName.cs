/*
 * Expression-tree leaf holding a name and a global-scope flag; it reports NK_NAME, counts as a
 * variable, and calculate returns the name string itself, not any bound value.
 */
using System;

namespace Sybase.EvmeLin.ExprEvaluator {
	public class ExprName : ExprBase
    {
		string _name;
		bool   _inGlobalScope;

		public ExprName() {
			_name = null;
			_inGlobalScope = false;
		}
		public ExprName(string n) {
			_name = n;
		    _inGlobalScope = false;
		}
        /// <summary>
        /// The body is empty, so _name and _inGlobalScope stay at their defaults of null and false.
        /// </summary>
        public ExprName(ExprBase eb)
            : base(eb) { }

		public override ExprNodeKind getNodeKind() {
			return ExprNodeKind.NK_NAME;
		}

		public override object calculate() {
			Object ret = (object)_name;
			return ret;
		}
		public override bool IsVariable() {
			return true;
		}

        public string Name
        {
            get { return _name; }
            set {_name = value;}
        }
        public bool InGlobalScope
        {
            get { return _inGlobalScope; }
            set { _inGlobalScope = value; }
        }
	}
}
