/*
 * Holds the user NVO types to publish as web services and drives generation from them. SetNVOs
 * fills the static ExportedNVOs array from a comma-separated list or from configuration.
 * GenerateTypeList marks each entry's ReferencedNVO slot, and ResolveNames resolves overloaded
 * methods across the referenced NVOs. The Emit methods walk the enum and NVO lists with visitor
 * objects to produce code, asmx, disco and warnings. The state is static and GenerateTypeList
 * iterates ExportedNVOs, so a successful SetNVOs must come first.
 */
using System;
using System.Collections;
using PBWebservicesTools.CodeEmitter;
using PBWebservicesTools.ResponseFile;

namespace PBWebservicesTools
{
	
	public class ExportedNVO
	{
		/// <summary>
		/// Null until a SetNVOs call finds at least one name.
		/// </summary>
		public static ExportedNVO[] ExportedNVOs = null;
		public static string CodeNS;
		public static string WorkingDirectory = "";
								
		public Type T;
		public string TNS;
		public string WSName;
        public bool IncludeAncestor;
        public NVOSetting theSetting = null;
				
		/// <summary>
		/// Build a list of customized system and structure classes to become PBWebservices.
		/// </summary>    
		public static int GenerateTypeList()
		{
			int cnt = 0;

			foreach (ExportedNVO e in ExportedNVOs)
			{
				ReferencedNVO slot = ReferencedNVO.GetSlot(e);
								
				if( CommonUtil.IsCustomizedNVO(slot.T) )
				{
					slot.SetRefLevel(ReferenceLevel.METHOD);
				
					slot.CheckClass();
				
					cnt++;
				}
				else
					slot.SetRefLevel(ReferenceLevel.UNSUPPORTED);
			}
			
			return cnt;
		}
		
		/// <summary>
		/// Sums the counts from every referenced NVO. The first negative result returns -1 at once,
		/// and later NVOs are left unresolved.
		/// </summary>
		public static int ResolveNames()
		{
			int cnt = 0;
			
			foreach( ReferencedNVO r in ReferencedNVO.ReferencedNVOs )
			{
				int i = r.ResolveOverloadedMethods();
				if( i < 0 )
					return -1;
				
				cnt += i;
			}
			
			return cnt;
		}
		
		/// <summary>
		/// Entries are trimmed and blanks skipped, so "a, ,b" yields two. An unknown name is logged
		/// and returns -1 without touching ExportedNVOs, and the array is replaced only when at
		/// least one entry is found. This overload leaves SupportNillable unchanged.
		/// </summary>
		public static int SetNVOs( string nvoList, bool ancest, bool ignoreTypes, string ns, string tns )
		{
			ReferencedNVO.IgnoreUnsupportedTypes = ignoreTypes;
			CodeNS = ns;
							
			int cnt = 0;		
			string[] names = nvoList.Split(',');
			if( names.Length == 0 )
				return 0;	//nothing to be set
				
			ArrayList myList = new ArrayList();
			foreach( string n in names )
			{
				string nn = n.Trim();

				if (nn=="")
					continue;
				
				Type T = TypeLoader.Current.GetType("c__" + nn, true);
					
				if( T == null )
				{
					CommonUtil.Logger.WriteLine("Can't find PB object: {0}",nn);
					return -1;
				}
				
				ExportedNVO e = new ExportedNVO(T);
				e.TNS = tns;
				e.IncludeAncestor = ancest;
				e.WSName = nn;
				
				myList.Add(e);
				cnt++;
			}

			if( cnt > 0 )
				ExportedNVOs = myList.ToArray(typeof(ExportedNVO)) as ExportedNVO[];
							
			return cnt;
		}

        /// <summary>
        /// Works like the list overload, but each entry takes its namespace, ancestor flag, service
        /// name and setting from its own NVOSetting, and SupportNillable is set from the
        /// configuration.
        /// </summary>
        public static int SetNVOs(WSConfigs configs)
        {
            ReferencedNVO.IgnoreUnsupportedTypes = configs.IgnoreUnsupportedTypes;
            ReferencedNVO.SupportNillable = configs.SupportNillable;
            CodeNS = configs.CodeNamespace;

            int cnt = 0;
            ArrayList myList = new ArrayList();
            foreach (NVOSetting nvoSetting in configs.NVOSettings)
            {
                string nn = nvoSetting.NVOName.Trim();
                if (nn == "")
                    continue;

                Type T = TypeLoader.Current.GetType("c__" + nn, true);

                if (T == null)
                {
                    CommonUtil.Logger.WriteLine("Can't find PB object: {0}", nn);
                    return -1;
                }

                ExportedNVO e = new ExportedNVO(T);
                e.TNS = nvoSetting.TargetNamespace;
                e.IncludeAncestor = nvoSetting.IncludeAncestor;
                e.WSName = nvoSetting.WebServiceName;
                e.theSetting = nvoSetting;

                myList.Add(e);
                cnt++;
            }

            if (cnt > 0)
                ExportedNVOs = myList.ToArray(typeof(ExportedNVO)) as ExportedNVO[];

            return cnt;
        }

        private ExportedNVO( System.Type t )
        {
            this.T = t;
        }
		
		/// <summary>
		/// Writes one C# file named after the application into WorkingDirectory: using lines, then,
		/// inside the namespace, all enums, a structure pass and a web service pass over every
		/// referenced NVO, each item preceded by a blank line. Because the passes are separate
		/// loops, all structure output comes before any service output. EmitEnd closes the file.
		/// Always returns 0.
		/// </summary>
		public static int EmitCSCode()
		{
			CommonUtil.ResetEmitter( System.IO.Path.Combine(WorkingDirectory, TypeLoader.Current.AppName + ".asmx.cs") );

			CommonUtil.Emitter.EmitLine("using System;");	
			CommonUtil.Emitter.EmitLine("using System.Web.Services;");
			CommonUtil.Emitter.EmitLine("using System.Xml.Serialization;");
			CommonUtil.Emitter.EmitLine("using Sybase.EvmeLin;");
			CommonUtil.Emitter.EmitLine("using Sybase.EvmeLin.Web.WebServices;");
			CommonUtil.Emitter.EmitLine();	
	
			CommonUtil.Emitter.EmitLine("namespace " + CSharpKeywords.EscapedToken(CodeNS));
			CommonUtil.Emitter.EmitLine("{");
			CommonUtil.Emitter.Indent(true);
	
			EnumCodeEmitter eEmitter = new EnumCodeEmitter();
			
			foreach( ExportedEnum e in ExportedEnum.ExportedEnums )
			{
				CommonUtil.Emitter.EmitLine();
				e.visit(eEmitter);
			}
	
			StructCodeEmitter sEmitter = new StructCodeEmitter();
			
			foreach( ReferencedNVO r in ReferencedNVO.ReferencedNVOs )
			{			
				CommonUtil.Emitter.EmitLine();
				r.visit(sEmitter);
	
			}
			
			WSCodeEmitter wsEmitter = new WSCodeEmitter();
			
			foreach( ReferencedNVO r in ReferencedNVO.ReferencedNVOs )
			{
				CommonUtil.Emitter.EmitLine();
				r.visit(wsEmitter);
			}
			
			CommonUtil.Emitter.Indent(false);
			CommonUtil.Emitter.EmitLine("}");			
			CommonUtil.Emitter.EmitEnd();
							
			return 0;
		}
		
		public static int EmitAsmxCode()
		{
			AsmxCodeEmitter asmxEmitter = new AsmxCodeEmitter();
			
			foreach( ReferencedNVO r in ReferencedNVO.ReferencedNVOs )
			{
				r.visit(asmxEmitter);				
			}
		
			return 0;			
		}

		public static int EmitDiscoCode()
		{		
			DiscoCodeEmitter discoEmitter = new DiscoCodeEmitter();
			
			foreach( ReferencedNVO r in ReferencedNVO.ReferencedNVOs )
			{
				r.visit(discoEmitter);				
			}
		
			return 0;			
		}
		
		/// <summary>
		/// Enumeration warnings are reported before NVO warnings; always returns 0.
		/// </summary>
		public static int EmitWarnings()
		{
			EnumWarningEmitter eEmitter = new EnumWarningEmitter();
			
			foreach( ExportedEnum e in ExportedEnum.ExportedEnums )
			{
				e.visit(eEmitter);
			}
				
			NVOWarningEmitter sEmitter = new NVOWarningEmitter();
			
			foreach( ReferencedNVO r in ReferencedNVO.ReferencedNVOs )
			{
				r.visit(sEmitter);
			}

			return 0;
		}
				
		public static int Compile()
		{
			return WSCompile.Compile();
		}
	}
}
