using System;
using System.Reflection;

namespace PBWebservicesTools.CodeEmitter
{
    // Emits the actual argument passed to the target PB method
    // e.g. ref PB__AddressObj
    public class ActualArgumentEmitter : ArgumentVisitor, WSVisitor
    {
        // Emit the declaration only for unexposed types which are dependent by
        // at least an exposed field or return type of a method
        public bool IsWanted(ReferenceLevel level)
        {
            if (level == ReferenceLevel.VARIABLE)
                return true;
            else
                return false;
        }

        // Emit the intermediate PB variable, passed by ref when needed
        public int visit(MethodArgument ma)
        {
            System.Type csType = ma.Type;
            string destVar = ma.Name;
            ICustomAttributeProvider attrs = ma.Attr;
            string tmpStr;
            if (csType.IsByRef)
            {
                tmpStr = string.Format("ref {0}{1}", "PB__", destVar);
            }
            else
            {
                tmpStr = string.Format("{0}{1}", "PB__", destVar);
            }

            CommonUtil.Emitter.Emit(tmpStr);
            return 0;
        }
    }
}
