/*
 * Recognises reserved words by exact, case-sensitive lookup in two fixed lists of lowercase words.
 * A static constructor fills both lists once, before any member is used. isRK1 and isRK2 each scan
 * one list in order. isRK checks the first list and then the second, and reports a match in
 * either.
 */
using System.Collections.Generic;

namespace Sybase.EvmeLin.ExprEvaluator
{
    public static class ReservedKeyword
    {
        /// <summary>
        /// Six words, and every one of them also appears in _reserved2, so a name matches here only
        /// if isRK2 would match it too.
        /// </summary>
        private static List<string> _reserved1;
        /// <summary>
        /// The wider word list, written in alphabetical order. The lookups scan it one entry at a
        /// time, so they do not depend on that order.
        /// </summary>
        private static List<string> _reserved2;

        /// <summary>
        /// Only this constructor writes to either list. Nothing in the class adds or removes words
        /// later, so the lists stay as filled here for the life of the program.
        /// </summary>
        static ReservedKeyword()
        {
            _reserved1 = new List<string>();
            _reserved1.Add("dynamic");
            _reserved1.Add("event");
            _reserved1.Add("function");
            _reserved1.Add("post");
            _reserved1.Add("static");
            _reserved1.Add("trigger");

            // Adding a word only to _reserved1 makes isRK1 and isRK match it while isRK2 does not.
            // Add it here as well if all three methods should agree.
            _reserved2 = new List<string>();
            _reserved2.Add("alias");
            _reserved2.Add("and");
            _reserved2.Add("autoinstantiate");
            _reserved2.Add("call");
            _reserved2.Add("case");
            _reserved2.Add("catch");
            _reserved2.Add("choose");
            _reserved2.Add("close");
            _reserved2.Add("commit");
            _reserved2.Add("connect");
            _reserved2.Add("constant");
            _reserved2.Add("continue");
            _reserved2.Add("create");
            _reserved2.Add("cursor");
            _reserved2.Add("declare");
            _reserved2.Add("delete");
            _reserved2.Add("describe");
            _reserved2.Add("descriptor");
            _reserved2.Add("destroy");
            _reserved2.Add("disconnect");
            _reserved2.Add("do");
            _reserved2.Add("dynamic");
            _reserved2.Add("else");
            _reserved2.Add("elseif");
            _reserved2.Add("end");
            _reserved2.Add("enumerated");
            _reserved2.Add("event");
            _reserved2.Add("execute");
            _reserved2.Add("exit");
            _reserved2.Add("external");
            _reserved2.Add("false");
            _reserved2.Add("fetch");
            _reserved2.Add("finally");
            _reserved2.Add("first");
            _reserved2.Add("for");
            _reserved2.Add("forward");
            _reserved2.Add("from");
            _reserved2.Add("function");
            _reserved2.Add("global");
            _reserved2.Add("goto");
            _reserved2.Add("halt");
            _reserved2.Add("if");
            _reserved2.Add("immediate");
            _reserved2.Add("indirect");
            _reserved2.Add("insert");
            _reserved2.Add("into");
            _reserved2.Add("intrinsic");
            _reserved2.Add("is");
            _reserved2.Add("last");
            _reserved2.Add("library");
            _reserved2.Add("loop");
            _reserved2.Add("namespace");
            _reserved2.Add("next");
            _reserved2.Add("not");
            _reserved2.Add("of");
            _reserved2.Add("on");
            _reserved2.Add("open");
            _reserved2.Add("or");
            _reserved2.Add("parent");
            _reserved2.Add("post");
            _reserved2.Add("prepare");
            _reserved2.Add("prior");
            _reserved2.Add("private");
            _reserved2.Add("privateread");
            _reserved2.Add("privatewrite");
            _reserved2.Add("procedure");
            _reserved2.Add("protected");
            _reserved2.Add("protectedread");
            _reserved2.Add("protectedwrite");
            _reserved2.Add("prototypes");
            _reserved2.Add("public");
            _reserved2.Add("readonly");
            _reserved2.Add("ref");
            _reserved2.Add("return");
            _reserved2.Add("rollback");
            _reserved2.Add("rpcfunc");
            _reserved2.Add("select");
            _reserved2.Add("selectblob");
            _reserved2.Add("shared");
            _reserved2.Add("static");
            _reserved2.Add("step");
            _reserved2.Add("subroutine");
            _reserved2.Add("super");
            _reserved2.Add("system");
            _reserved2.Add("systemread");
            _reserved2.Add("systemwrite");
            _reserved2.Add("then");
            _reserved2.Add("this");
            _reserved2.Add("throw");
            _reserved2.Add("throws");
            _reserved2.Add("to");
            _reserved2.Add("trigger");
            _reserved2.Add("true");
            _reserved2.Add("try");
            _reserved2.Add("type");
            _reserved2.Add("until");
            _reserved2.Add("update");
            _reserved2.Add("updateblob");
            _reserved2.Add("using");
            _reserved2.Add("variables");
            _reserved2.Add("while");
            _reserved2.Add("with");
            _reserved2.Add("within");
        }

        /// <summary>
        /// Walks _reserved1 and stops at the first equal entry. It returns false when the loop runs
        /// to the end without a match.
        /// </summary>
        public static bool isRK1(string name)
        {
            bool isRK = false;
            foreach (string s in _reserved1)
            {
                // String == compares ordinally and is case-sensitive, so "post" matches and "Post"
                // does not. A null or empty name equals no entry, so the result is false.
                if (s == name)
                {
                    isRK = true;
                    break;
                }
            }
            return isRK;
        }

        /// <summary>
        /// Uses the same linear scan as isRK1, but over the larger list, so a miss costs one
        /// comparison per entry before returning false.
        /// </summary>
        public static bool isRK2(string name)
        {
            bool isRK = false;
            foreach (string s in _reserved2)
            {
                if (s == name)
                {
                    isRK = true;
                    break;
                }
            }
            return isRK;
        }

        /// <summary>
        /// Both checks use the same name. Because _reserved1 is contained in _reserved2, a name
        /// such as "trigger" is found by the first check, and "goto" is found only by the second.
        /// </summary>
        public static bool isRK(string name)
        {
            if (isRK1(name))
                return true;

            if (isRK2(name))
                return true;

            return false;
        }
    }
}
