using System;
using PBWebservicesTools.ResponseFile;

namespace PBWebservicesTools.CodeEmitter
{
    // This class is used to emit the unsupported error
    public class EnumWarningEmitter : EnumVisitor, WSVisitor
    {
        // Emit only for unsupported
        public bool IsWanted(ReferenceLevel level)
        {
            if (level == ReferenceLevel.UNSUPPORTED)
                return true;
            else
                return false;
        }

        public int visit(System.Type T)
        {
            return 0;
        }
    }
}
