using System;
using PBWebservicesTools.ResponseFile;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits enum decl in C# namespace
    public class EnumCodeEmitter : EnumVisitor, WSVisitor
    {
        // Emit decl for unexposed types since they appear in either unexposed or exposed Methods,
        // or exposed fields
        public bool IsWanted(ReferenceLevel level)
        {
            if (level == ReferenceLevel.VARIABLE)
                return true;
            else
                return false;
        }

        public int visit(System.Type T)
        {
            string tmpStr = String.Format("public enum {0}",
                T.Name.Substring(2));
            CommonUtil.Emitter.EmitLine(tmpStr);
            CommonUtil.Emitter.EmitLine("{");
            CommonUtil.Emitter.Indent(true);
            string[] names = System.Enum.GetNames(T);
            System.Array values = System.Enum.GetValues(T);
            for (int i = 0; i < names.Length; i++)
            {
                if (i < names.Length - 1)
                {
                    // append comma
                    tmpStr = String.Format("{0}={1},", names[i], (int)values.GetValue(i));
                }
                else
                {
                    // last one does not end with a comma
                    tmpStr = String.Format("{0}={1}", names[i], (int)values.GetValue(i));
                }
                CommonUtil.Emitter.EmitLine(tmpStr);
            }
            CommonUtil.Emitter.Indent(false);
            CommonUtil.Emitter.EmitLine("}");
            return 0;
        }
    }
}
