/*
 * Converts reflected class, method and parameter models into target-side object, function and
 * argument models. ToPBMethod names accessors after their property. Its return type and each
 * parameter go through ToSupportType, which maps the type's ToString name to a target type name.
 * ToSupportTypePrefix then derives a variable prefix from that name. A type that is not supported
 * maps to an empty name and an empty prefix, so it passes through conversion without failing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
	/// <summary>
	/// 扩展转化器
	/// </summary>
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	static class ConverterAssemlbyExtansion
	{
		/// <summary>
		/// 获取PB对象
		/// </summary>
		/// <returns></returns>
		public static PBObjectModel ToPBObjcet(this ClassModel classModel,string suffix="")
		{
			

			return new PBObjectModel()
			{
				Name = classModel.Name,
				Suffix= suffix,
				ClassFull=classModel.FullName
			};
		}

		/// <summary>
		/// 获取PB对象方法
		/// </summary>
		/// <returns></returns>
		public static PBFunctionModel ToPBMethod(this MethodModel methodModel)
		{
			PBFunctionModel pbFunctionModel = new PBFunctionModel();
			//如果是属性
			var property = methodModel.GetPropertyModel();
			// Accessors built by PropertyModel carry a link to their property, so get_Count and
			// set_Count both become functions named Count, told apart by PropertyEnum.
			if (null == property)
			{
				pbFunctionModel.Name = methodModel.Name;
			}
			else
			{
				pbFunctionModel.Name = property.Name;
				pbFunctionModel.PropertyEnum = methodModel.GetPropertyEnum();
			}

			TypeModel returnType = methodModel.ReturnType;
			//类型
			PBReturnModel pbReturnModel = new PBReturnModel();
			// ArrayCount is the nesting depth, while ArrayRank is only the outer array's rank: for
			// int[][] these are 2 and 1, and for a non-array they are 0 and 0.
			pbReturnModel.ArrayCount = returnType.GetArrayCount();
			// ToString strips arrays and generics, so int[][] and Nullable<Int32> both map to long
			// here.
			pbReturnModel.Type = ToSupportType(returnType);
			pbReturnModel.ArrayRank = returnType.ArrayRank;
			pbReturnModel.IsVoid = returnType.IsVoid;
			pbReturnModel.Prefix = ToSupportTypePrefix(pbReturnModel.Type);
			pbFunctionModel.ReturnModel = pbReturnModel;
			//参数赋值
			List<PBArumentModel> pbArumentModels = new List<PBArumentModel>();
			foreach (var item in methodModel.ParameterModels)
			{
				pbArumentModels.Add(item.ToPBArument());
			}
			pbFunctionModel.ArumentModels = pbArumentModels;
			return pbFunctionModel;
		}


		/// <summary>
		/// 获取PB参数模型
		/// </summary>
		/// <returns></returns>
		public static PBArumentModel ToPBArument(this ParameterModel parameterModel)
		{
			PBArumentModel pbArument = new PBArumentModel();
			pbArument.Name = parameterModel.Name;
			TypeModel typeModel = parameterModel.Type;
			pbArument.ArrayCount = typeModel.GetArrayCount();
			pbArument.Type = ToSupportType(typeModel);
			pbArument.ArrayRank = typeModel.ArrayRank;
			// By-reference comes from the parameter's TypeModel, not from the ParameterModel's own
			// flags.
			pbArument.IsByRef = typeModel.IsByRef;
			//加前缀
			pbArument.Prefix = ToSupportTypePrefix(pbArument.Type);
			return pbArument;
		}

		internal static String ToSupportType(TypeModel typeModel)
		{
			// Matching uses the full name from TypeModel.ToString; Int64 and UInt64 both map to
			// longlong, and any name not listed maps to an empty string.
			string strType = typeModel.ToString();
			switch (strType)
			{
				case "System.Int16":
					return "int";
				case "System.UInt16":
					return "uint";
				case "System.Int32":
					return "long";
				case "System.UInt32":
					return "ulong";
				case "System.Int64":
					return "longlong";
				case "System.UInt64":
					return "longlong";
				case "System.Byte":
					return "byte";
				case "System.Boolean":
					return "boolean";
				case "System.Char":
					return "char";
				case "System.String":
					return "string";
				case "System.Single":
					return "real";
				case "System.Double":
					return "double";
				case "System.Decimal":
					return "decimal";
				case "System.DateTime":
					return "datetime";
				case "Sybase.EvmeLin.DataSource.Sharing.AdoConnectionProxy":
					return "OleObject";
				case "Sybase.EvmeLin.DataSource.Sharing.IAdoConnectionProxy":
					return "OleObject";
				default:
					return "";
			}
		}

		/// <summary>
		/// 类型前缀转化
		/// </summary>
		/// <param name="strType"></param>
		/// <returns></returns>
		public static string ToSupportTypePrefix(string strType)
		{
			// Every name ToSupportType can return has a case here, including the empty string, so
			// the default throws only for a name passed in from elsewhere.
			switch (strType)
			{
				case "int":
					return "i_";
				case "uint":
					return "ui_";
				case "long":
					return "l_";
				case "ulong":
					return "ul_";
				case "longlong":
					return "ll_";
				case "byte":
					return "byt_";
				case "boolean":
					return "bln_";
				case "char":
					return "ch_";
				case "string":
					return "s_";
				case "real":
					return "r_";
				case "double":
					return "db_";
				case "decimal":
					return "dec_";
				case "datetime":
					return "dt_";
				case "OleObject":
					return "ado_";
				case "":
					return "";
				default:
					throw new Exception("PBTypeConverter Bug");
			}
		}

	}
}
