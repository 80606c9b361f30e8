/*
 * Checks one referenced PB object. An unsupported object is logged, sets HasError, and its members
 * are not visited. Otherwise its name is stored in CommonUtil.CurPBWS, and every exported method
 * and field is visited with a warning emitter.
 */
namespace PBWebservicesTools.CodeEmitter
{
    public class NVOWarningEmitter : ObjectVisitor, WSVisitor
    {
        // The Warning is needed in all levels
        public bool IsWanted(ReferenceLevel level)
        {
            return true;
        }

        // Check if the NVO needs to be an unsupported class
        public int visit(ReferencedNVO nvo)
        {
            if (nvo.RefLevel == ReferenceLevel.UNSUPPORTED)
            {
                CommonUtil.Logger.WriteLine("Unsupported PB object type: {0}", nvo.PBName);
                CommonUtil.HasError = true;
                return 0;
            }
            // This must be set before the methods are visited, because MethodWarningEmitter puts
            // CurPBWS into each message it logs.
            CommonUtil.CurPBWS = nvo.PBName;
            // Emit Warnings or/and Errors
            MethodWarningEmitter methodWarningEmitter = new MethodWarningEmitter();
            foreach (ExportedMethod method in nvo.ExportedMethods)
            {
                method.visit(methodWarningEmitter);
            }
            FieldWarningEmitter FieldWarningEmitter = new FieldWarningEmitter();
            foreach (ExportedField field in nvo.ExportedFields)
            {
                field.visit(FieldWarningEmitter);
                
            }
            return 0;
        }
    }
}
