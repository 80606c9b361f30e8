/*
 * Tracks every NVO type that is exported or referenced, with one slot per type name in a static
 * list, and gathers its exported methods and fields. SetRefLevel accumulates METHOD and VARIABLE
 * flags. CheckClass then walks the type and its ancestors to fill ExportedMethods and
 * ExportedFields, recording the processed levels in CheckedLevel so a later call only does new
 * work. Names, namespace and method filtering come from the ExportedNVO that last claimed the
 * slot. ResolveOverloadedMethods renames duplicate message names.
 */
using System;
using System.Collections;
using System.Reflection;
using PBWebservicesTools.ResponseFile;
using Sybase.EvmeLin;


namespace PBWebservicesTools {
	public class ReferencedNVO {
		public static ArrayList ReferencedNVOs = new ArrayList();

		public ArrayList ExportedMethods;
		public ArrayList ExportedFields;

		public String ActivateEventName;
		public String DeActivateEventName;
		public String CanBePooledEventName;
		private Boolean _StateEventChecked = false;

		/// <summary>
		/// This starts at 0, meaning no level. It grows by OR until it is set to UNSUPPORTED, which
		/// then stays.
		/// </summary>
		private ReferenceLevel _RefLevel = 0;
		public ReferenceLevel CheckedLevel;

		public System.Type T;

		private ExportedNVO theNVO;    //保存此referenced nvo所对应的nvo


		public static ReferencedNVO GetSlot(ExportedNVO nvo) {
			foreach (ReferencedNVO rNVO in ReferencedNVOs) {
				// Slots are matched by short type name. An existing slot is re-pointed to the
				// given exporting NVO, so WSName, TNS and the settings follow it.
				if (rNVO.T.Name == nvo.T.Name) {
                    // keep a reference to the exporting nvo while 
                    // other ws re-reference this nvo  
                    rNVO.theNVO = nvo;
					return rNVO;
				}
			}
			ReferencedNVO retVal = new ReferencedNVO(nvo.T);

			retVal.theNVO = nvo;

			ReferencedNVOs.Add(retVal);
			return retVal;
		}

		public static ReferencedNVO GetSlot(System.Type t) {
			foreach (ReferencedNVO rNVO in ReferencedNVOs) {
				// This overload never sets theNVO. Until an exporting NVO claims the slot, WSName
				// and TNS stay null and IncludeAncestor defaults to true.
				if (rNVO.T.Name == t.Name) {
					return rNVO;
				}
			}
			ReferencedNVO retVal = new ReferencedNVO(t);
			ReferencedNVOs.Add(retVal);
			return retVal;
		}

		public ReferenceLevel RefLevel {
			get {
				return _RefLevel;
			}
		}

		public String PBName {
			get {
				// This drops the first three characters, so a type named abcFoo gives Foo. Names
				// shorter than three characters throw.
				return T.Name.Substring(3);
			}
		}

		public String WSName {
			get {
				if (theNVO == null) return null;
				return theNVO.WSName;
			}
		}
		
		public String TNS {
			get {
				if (theNVO == null) return null;
				return theNVO.TNS;
			}
		}

		public Boolean IncludeAncestor {
			get {
				if (theNVO == null) return true;
				return theNVO.IncludeAncestor;
			}
		}

		public ReferencedNVO(System.Type t) {
			T = t;
			ExportedMethods = new ArrayList();
			ExportedFields = new ArrayList();
		}


		public int CheckClass() {
			int result = 0;
			// A method failure sets result to -1, but the fields are still checked.
			if (CheckClassForMethods(this.T) < 0) result = -1;
			if ((this.RefLevel & ReferenceLevel.METHOD) 
				== ReferenceLevel.METHOD) {
				// State events are looked up only once, the first time CheckClass runs with METHOD
				// requested. Marking CheckedLevel afterwards makes later calls skip CheckMethods.
				if (!_StateEventChecked) {
					CheckStateEvents();
					_StateEventChecked = true;
				}
				CheckedLevel |= ReferenceLevel.METHOD;
			}

			if (CheckClassForFields(this.T) < 0) result = -1;
			if ((this.RefLevel & ReferenceLevel.VARIABLE)
				== ReferenceLevel.VARIABLE) {
				CheckedLevel |= ReferenceLevel.VARIABLE;
			}

			return result;
		}

		private int CheckClassForMethods(System.Type t) {
			// Recursion stops at the first type carrying PBSystemAttribute. Ancestors are handled
			// before the type itself, so inherited members are added first.
			if (t.GetCustomAttributes(typeof(PBSystemAttribute), false).Length > 0) {
				return 0;
			}
			if (this.IncludeAncestor) {
				if (CheckClassForMethods(t.BaseType) < 0) return -1;
			}
			if ((RefLevel & ReferenceLevel.METHOD) 
				== ReferenceLevel.METHOD) {
				if ((CheckedLevel & ReferenceLevel.METHOD) 
					!= ReferenceLevel.METHOD) {
					if (CheckMethods(t) < 0) {
						return -1;
					}
				}
			}
			return 0;
		}

		private int CheckClassForFields(System.Type t) {
			if (t.GetCustomAttributes(typeof(PBSystemAttribute), false).Length > 0) {
				return 0;
			}
			// Fields always include ancestors, whatever IncludeAncestor says.
			if (CheckClassForFields(t.BaseType) < 0) return -1;
			if ((RefLevel & ReferenceLevel.VARIABLE)
				== ReferenceLevel.VARIABLE) {
				if ((CheckedLevel & ReferenceLevel.VARIABLE)
					!= ReferenceLevel.VARIABLE) {
					if (CheckVariables(t) < 0) {
						return -1;
					}
				}
			}
			return 0;
		}


		private int CheckMethods(System.Type t) {
			int counter = 0;
			// This returns the count of newly added methods, or -1 at the first failure. Only
			// members declared on t itself are read, because ancestors are covered by the
			// recursion.
			MethodInfo[] mthds = t.GetMethods(
				BindingFlags.DeclaredOnly | BindingFlags.Instance
				| BindingFlags.Public);
			foreach (MethodInfo m in mthds) {
				if (CommonUtil.IsPublicUserMethod(m)) {
					Boolean alreadyExisting = false;
					foreach (ExportedMethod mthd in this.ExportedMethods) {
						// A method already in the list according to ExportedMethod.Match is
						// skipped, so revisiting a type adds no duplicates.
						if (mthd.Match(m)) {
							alreadyExisting = true;
							break;
						}
					}
					if (!alreadyExisting) {
						ExportedMethod mthd = new ExportedMethod(m);
						// When the NVO has a setting, only methods with a matching MethodSetting
						// are added. Without one, every public user method is added.
						if (theNVO.theSetting == null || theNVO.theSetting.FindMatched(mthd) != null) {
							ExportedMethods.Add(mthd);

							if (theNVO.theSetting != null)
								mthd.theSetting = theNVO.theSetting.FindMatched(mthd);
							// The method is added before Check runs, so a failing method remains
							// in the list when -1 is returned.
							if (mthd.Check() < 0) return -1;

							if (theNVO.theSetting != null) {
								MethodSetting s = theNVO.theSetting.FindMatched(mthd);
								if (s != null) {
									if (!mthd.CheckSpecial())
										return -1;
								} else {
									mthd.Exclude();
								}
							}

							counter++;
						}
					}
				}
			}
			return counter;
		}

		private int CheckVariables(System.Type t) {
			int counter = 0;
			FieldInfo[] ffs = t.GetFields(
				BindingFlags.DeclaredOnly | BindingFlags.Instance
				| BindingFlags.Public);
			foreach (FieldInfo f in ffs) {
				if (CommonUtil.IsUserVariable(f)) {
					Boolean alreadyExisting = false;
					foreach (ExportedField mthd in this.ExportedFields) {
						if (mthd.Match(f)) {
							alreadyExisting = true;
							break;
						}
					}
					if (!alreadyExisting) {
						ExportedField ff = new ExportedField(f);
						ExportedFields.Add(ff);

						// As with methods, the field is already in the list when Check fails.
						if (ff.Check() < 0) return -1;

						counter++;
					}
				}
			}
			return counter;
		}


		private void CheckStateEvents() {
			ActivateEventName = CheckStateEvent(Globals.lib_ACTIVATE);
			DeActivateEventName = CheckStateEvent(Globals.lib_DEACTIVATE);
			CanBePooledEventName = CheckStateEvent(Globals.lib_CANBEPOOLED);
		}

		private String CheckStateEvent(PBEventTokens e) {
			String retVal = null;
			// The search includes inherited public methods. The first PBEvent method whose first
			// PBEventToken equals e, that returns PBLong and has no generic arguments wins. If
			// none qualifies, the result is null.
			MethodInfo[] mthds = this.T.GetMethods(BindingFlags.Instance | BindingFlags.Public);

			foreach (MethodInfo m in mthds) {
				if (m.GetCustomAttributes(
					typeof(PBEventAttribute), false).Length >= 1) {
					PBEventTokenAttribute[] atts = m.GetCustomAttributes(typeof(PBEventTokenAttribute),
						false) as PBEventTokenAttribute[];

					if (atts.Length >= 1 && atts[0].EventToken == e) {
						if (m.ReturnType != typeof(PBLong) ||
							m.GetGenericArguments().Length > 0) {
							continue;
						}
						retVal = m.Name;
						break;
					}
				}
			}
			return retVal;
		}

		public int ResolveOverloadedMethods() {
			int result = 0;
			if ((this._RefLevel & ReferenceLevel.METHOD)
				== ReferenceLevel.METHOD) {
				// Each later method that shares pre's message name gets a numeric suffix starting
				// at 2. For example, three methods named f become f, f_2 and f_3; on the next
				// pass, f_2 no longer equals f_3.
				for (int i = 0; i < ExportedMethods.Count - 1; i++) {
					int count = 2;
					ExportedMethod pre = ExportedMethods[i] as ExportedMethod;
					for (int j = i + 1; j < ExportedMethods.Count; j++) {
						ExportedMethod next = ExportedMethods[j] as ExportedMethod;
						if (pre.MessageName == next.MessageName) {
							String str = String.Format("{0}_{1}", next.MessageName, count);
							next.SetMessageName(str);
							count++;
							result++;
						}
					}
				}
			}
			return result;
		}

		// ReferenceLevel是枚舉，enum，所以有了OR運算，多了一種類型到ReferenceLevel
		public void SetRefLevel(ReferenceLevel level) {
			// UNSUPPORTED is final: once it is set, further levels are ignored, and setting it
			// discards any earlier flags.
			if (this.RefLevel == ReferenceLevel.UNSUPPORTED) return;
			if (level == ReferenceLevel.UNSUPPORTED) {
				_RefLevel = ReferenceLevel.UNSUPPORTED;
				return;
			}
			_RefLevel |= level;
		}

		/// <summary>
		/// These static switches are shared by every NVO and are read by the emitters.
		/// </summary>
		public static Boolean IgnoreUnsupportedTypes = false;
		public static Boolean SupportNillable = false;

		public int visit(ObjectVisitor v) {
			if (v.IsWanted(this.RefLevel)) {
				return v.visit(this);
			} else {
				return 0;
			}
		}
	}
}
