/*
 * Models one script function or property accessor that is generated from a .NET member, and
 * renders it as text. GetDispaly and GetFunction both join a prefix, the lowercased name, Lastfix
 * and an argument list. The prefix is chosen by PropertyEnum from the view model's settings, and
 * the argument list is built from each argument's declaration. The two methods differ only in how
 * the return type is written. GetCalls builds the matching call expression on This. IsEquals
 * treats two models as the same function when the kind, the name ignoring case, and the argument
 * types all match.
 */
namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    using System;
    using System.Collections.Generic;

    internal class PBFunctionModel
    {
        /// <summary>
        /// 函数名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 方法
        /// </summary>
        public string Lastfix { get; set; }
        /// <summary>
        /// 参数模型
        /// </summary>
        public List<PBArumentModel> ArumentModels { get; set; }
        /// <summary>
        /// 返回类型
        /// </summary>
        public PBReturnModel ReturnModel;
        /// <summary>
        /// 函数类型 funtion / property
        /// </summary>
        public PropertyEnum PropertyEnum { get; set; }
        /// <summary>
        /// 返回使用关键字
        /// </summary>
        /// <returns></returns>
        public string GetPropertyByFunction()
        {
            // Get and Set accessors use the "property" keyword, while Plain and any other value
            // use "function".
            switch (PropertyEnum)
            {
                case PropertyEnum.Plain:
                    return "function";
                case PropertyEnum.Set:
                    return "property";
                case PropertyEnum.Get:
                    return "property";
                default:
                    return "function";
            }
        }
        /// <summary>
        /// 检测是否是同一个函数
        /// 1、名称
        /// 2、参数个数
        /// 3、参数类型
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool IsEquals(PBFunctionModel obj)
        {
            //属性不同
            if (obj.PropertyEnum != PropertyEnum)
            {
                // Models of different kinds never match, even when they share a name and
                // arguments.
                return false;
            }
            //名称不同
            if (obj.Name.ToLower() != Name.ToLower())
            {
                // Names are compared in lower case, which matches the lowercased names written by
                // the rendering methods.
                return false;
            }
            //参数个数不同
            if (obj.ArumentModels.Count != ArumentModels.Count)
            {
                return false;
            }
            // Types are compared position by position, so the same types in a different order do
            // not match.
            for (int i = 0; i < ArumentModels.Count; i++)
            {
                //参数类型不同
                if (obj.ArumentModels[i].GetNameType("") != ArumentModels[i].GetNameType(""))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 获取显示信息
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public string GetDispaly(DotNetGeneratorViewModel viewModel)
        {
            string preStr = GetPrefix(viewModel);
            string eachType = ReturnModel.GetReturnType();
            string eachValue = GetAruments(viewModel.IsArgumentPrefix);

            if (ReturnModel.IsVoid)
            {
                // For example, prefix "of_", name "Run", an empty Lastfix and no arguments produce
                // "of_run() return (none)".
                return preStr + Name.ToLower() + Lastfix + eachValue + " return (none)";
            }
            else
            {
                return preStr + Name.ToLower() + Lastfix + eachValue + " return " + eachType;
            }
        }
        /// <summary>
        /// 返回Function实体
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public string GetFunction(DotNetGeneratorViewModel viewModel)
        {
            string preStr = GetPrefix(viewModel);
            string eachType = ReturnModel.GetReturnType();
            string eachValue = GetAruments(viewModel.IsArgumentPrefix);
            // Unlike GetDispaly, the return type is placed before the name, after the "public"
            // keyword and the text from GetVoid.
            return "public " + ReturnModel.GetVoid() + " " + eachType + " " + preStr + Name.ToLower() + Lastfix + eachValue;
        }
        /// <summary>
        /// 返回参数信息
        /// (int test,int a222  , boolean b, string c) 
        /// </summary>
        /// <param name="isArgumentPrefix"></param>
        /// <returns></returns>
        private string GetAruments(bool isArgumentPrefix)
        {
            string eachValue = "(";
            foreach (PBArumentModel modle in ArumentModels)
            {
                // Each declaration is followed by a comma, and the trailing comma is trimmed
                // afterwards; an empty argument list therefore gives "()".
                eachValue += modle.GetDeclareName(isArgumentPrefix) + ",";
            }
            eachValue = eachValue.TrimEnd(',');
            eachValue += ")";

            return eachValue;
        }

        /// <summary>
        /// GetCalls
        /// </summary>
        /// <param name="isArgumentPrefix"></param>
        /// <returns></returns>
        public string GetCalls(bool isArgumentPrefix)
        {
            string eachValue = "";
            switch (this.PropertyEnum)
            {
                // A plain function call lists each argument's call name, for example
                // "This.run(a,b)" or "This.run()" with no arguments.
                case (PropertyEnum.Plain):
                    eachValue = "(";
                    foreach (PBArumentModel model in ArumentModels)
                    {
                        eachValue += model.GetCellName(isArgumentPrefix) + ",";
                    }

                    eachValue = eachValue.TrimEnd(',');
                    eachValue += ")";
                    break;
                case (PropertyEnum.Get):
                    // A getter is read as a bare member access with no parentheses.
                    return "This." + Name.ToLower();
                default:
                    // Any other kind is treated as a setter and assigns the first argument, so
                    // that kind needs at least one argument model.
                    return "This." + Name.ToLower() + " = " + ArumentModels[0].GetNameAll(isArgumentPrefix);
            }
            // The call uses only the lowercased name; no prefix is added, unlike in the
            // declaration methods.
            return "This." + Name.ToLower() + eachValue;
        }
        /// <summary>
        /// 获取PB Prefix
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        private string GetPrefix(DotNetGeneratorViewModel viewModel)
        {
            string strTemp = "";
            // A kind other than Plain, Set or Get falls through and gets an empty prefix.
            switch (this.PropertyEnum)
            {
                case (PropertyEnum.Plain):
                    strTemp = viewModel.PrefixFunction;
                    break;
                case (PropertyEnum.Set):
                    strTemp = viewModel.PrefixSetFunction;
                    break;
                case (PropertyEnum.Get):
                    strTemp = viewModel.PrefixGetFunction;
                    break;
            }
            return strTemp;
        }
    }
}
