/*
 * Writes the one-line .asmx directive file for an NVO exported at method level. The directive
 * points its code-behind at the application's .asmx.cs source and its class at the generated
 * PBWS__ wrapper type.
 */
using System;
using System.IO;



namespace PBWebservicesTools.CodeEmitter {
	public class AsmxCodeEmitter : ObjectVisitor, WSVisitor {
		public bool IsWanted(ReferenceLevel level) {
			// This is a bit test, so a level that holds METHOD together with other flags also
			// qualifies.
			if ((level & ReferenceLevel.METHOD) == ReferenceLevel.METHOD) {
				return true;
			} else {
				return false;
			}
		}

		public int visit(ReferencedNVO nvo) {
			// ResetEmitter directs the shared emitter to a file named after the web service in the
			// working directory, so each NVO gets its own .asmx.
			CommonUtil.ResetEmitter(Path.Combine(ExportedNVO.WorkingDirectory, nvo.WSName+".asmx"));
			String str = string.Format(
                "<%@ WebService Language=\"c#\" Codebehind=\"{0}.asmx.cs\" Class=\"{1}.{2}{3}\" %>",
                TypeLoader.Current.AppName, ExportedNVO.CodeNS,
                "PBWS__", nvo.PBName);
			CommonUtil.Emitter.EmitLine(str);
			CommonUtil.Emitter.EmitEnd();
			return 0;
		}
	}
}
