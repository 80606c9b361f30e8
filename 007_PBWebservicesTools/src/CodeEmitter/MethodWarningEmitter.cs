/*
 * For a method marked unsupported, runs ArgumentWarningEmitter over the return type and then each
 * argument, collecting their text in the shared CommonUtil.TempBuf. It logs that text with the PB
 * method name and CommonUtil.CurPBWS.
 */
using PBWebservicesTools.ResponseFile;

namespace PBWebservicesTools.CodeEmitter
{
    // This class is used to log the warnings or errors of unsupported methods
    public class MethodWarningEmitter : MethodVisitor, WSVisitor
    {
        // Emit only for unsupported methods
        public bool IsWanted(ReferenceLevel level)
        {
            if (level == ReferenceLevel.UNSUPPORTED)
                return true;
            else
                return false;
        }

        public int visit(string CSName, string PBName, string MessageName,
            MethodArgument ReturnType, MethodArgument[] Args)
        {
            // TempBuf is cleared before and after, so text from another method never appears in
            // this line.
            CommonUtil.TempBuf = "";
            ArgumentWarningEmitter argWarnEmitter = new ArgumentWarningEmitter();
            ReturnType.visit(argWarnEmitter);
            foreach (MethodArgument ma in Args)
                ma.visit(argWarnEmitter);

            CommonUtil.Logger.WriteLine("In method {0} of {2},{1}", PBName, CommonUtil.TempBuf, CommonUtil.CurPBWS);
            CommonUtil.TempBuf = "";
            // With IgnoreUnsupportedTypes the problem only sets HasWarning; otherwise it sets
            // HasError, which stops code generation in the driver.
            if (ReferencedNVO.IgnoreUnsupportedTypes)
                CommonUtil.HasWarning = true;
            else
                CommonUtil.HasError = true;
            return 0;
        }

    }
}
