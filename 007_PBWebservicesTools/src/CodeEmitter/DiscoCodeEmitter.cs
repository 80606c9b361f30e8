/*
 * Appends one discovery contractRef line per method-level NVO, linking to the service's WSDL and
 * .asmx page under the configured IIS address and application name.
 */
using System;

namespace PBWebservicesTools.CodeEmitter {
	public class DiscoCodeEmitter : ObjectVisitor, WSVisitor {
		public bool IsWanted(ReferenceLevel level) {
			if((level & ReferenceLevel.METHOD) == ReferenceLevel.METHOD) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Unlike the asmx emitter, this does not reset the emitter, so the line goes into whatever
		/// output is current.
		/// </summary>
		public int visit(ReferencedNVO nvo) {
            String str = string.Format(
                "<contractRef ref=\"http://{0}/{1}/{2}.asmx?wsdl\" docRef=\"http://{0}/{1}/{2}.asmx\" xmlns=\"http://schemas.xmlsoap.org/disco/scl/\" />",
                TypeLoader.Current.IISServerAddress, TypeLoader.Current.AppName, nvo.WSName);
			CommonUtil.Emitter.EmitLine(str);

			return 0;
		}
	}
}
