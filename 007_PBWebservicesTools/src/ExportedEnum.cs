using System;
using System.Collections;


namespace PBWebservicesTools {
	/// <summary>
	/// Keeps one ExportedEnum per wrapper type name in a static list. Check resolves the underlying
	/// enum type from the wrapper's full name, and visit passes that enum to any visitor that
	/// accepts its reference level.
	/// </summary>
	class ExportedEnum {
		public static ArrayList ExportedEnums = new ArrayList();
		
		private System.Type WrapperType;
		private System.Type T;
		public static ExportedEnum GetSlot(System.Type t) {
			// 如果已經 new 過一個同名的 ExportedEnum，則回傳
			foreach (ExportedEnum e in ExportedEnums) {
				// Matching uses the short Name only, so wrapper types with the same name in
				// different namespaces share one slot.
				if (e.WrapperType.Name == t.Name) {
					return e;
				}
			}
            // else new 一個新的
			ExportedEnum retval = new ExportedEnum(t);
			ExportedEnums.Add(retval);
			return retval;
		}

		ReferenceLevel RefLevel = ReferenceLevel.VARIABLE;
        private ExportedEnum(System.Type t) {
            WrapperType = t;
        }

        public int Check() { // 確認此 enum 是否是 nvo 的基本 enum 類型
            try {
                // The underlying type's full name is the wrapper's full name minus its last five
                // characters. If that type is not found, GetType returns null and IsSubclassOf
                // throws, which the catch turns into UNSUPPORTED just like a non-enum type.
                T = WrapperType.Assembly.GetType(WrapperType.FullName.Substring(0, WrapperType.FullName.Length - 5));
                if (T.IsSubclassOf(typeof(System.Enum))) {
                    return 0;
                } else {
                    RefLevel = ReferenceLevel.UNSUPPORTED;
                    return -1;
                }
            } catch {
                RefLevel = ReferenceLevel.UNSUPPORTED;
                return -1;
            }
        }

        // 開始進行了轉換
        public int visit(EnumVisitor v) {
            if (v.IsWanted(RefLevel)) {
                // T is only set by Check, so visiting before Check hands the visitor a null type.
                return v.visit(T);
            } else {
                return 0;
            }
        }
    }
}
