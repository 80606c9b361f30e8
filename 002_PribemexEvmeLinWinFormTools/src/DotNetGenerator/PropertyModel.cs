/*
 * Models a .NET property and turns it into accessor method models named get_ or set_ plus the
 * property name. This lets properties take the same path as ordinary methods. Each accessor is
 * linked back to this property through SetPropertyModel, so later conversion can name the function
 * after the property.
 */
using System.Collections.Generic;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
	/// <summary>
	/// 属性模型
	/// </summary>
	[System.Serializable]
	public class PropertyModel
    {

        /// <summary>
        /// 名字 
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性类型
        /// </summary>
        public TypeModel Type { get; set; }

        /// <summary>
        /// 只读 类似于 get_Name
        /// </summary>
        public bool IsReader { get; set; }

        /// <summary>
        /// 写 类似于 set_Name
        /// </summary>
        public bool IsWrite { get; set; }

        /// <summary>
        /// 获取属性Get函数
        /// </summary>
        /// <returns></returns>
        public MethodModel GetGetMethod()
        {
            if (IsReader)
            {
                MethodModel method = new MethodModel();
                method.Name = "get_" + Name;
                // The getter returns the property's own TypeModel instance, not a copy, and takes
                // an empty parameter list.
                method.ReturnType = Type;
                method.ParameterModels = new List<ParameterModel>();
                //设置属性
                method.SetPropertyModel(this, PropertyEnum.Get);
                return method;
            }
            // A property that is not readable gets null here, so callers must check the result.
            return null;
        }
        /// <summary>
        /// 获取属性Set函数
        /// </summary>
        /// <returns></returns>
        public MethodModel GetSetMethod()
        {
            if (IsWrite)
            {
                MethodModel method = new MethodModel();
                method.Name = "set_" + Name;
                // The setter returns void and takes one parameter named value of the property's
                // type, matching the shape of a .NET setter.
                method.ReturnType = new TypeModel() { IsVoid = true };
                method.ParameterModels = new List<ParameterModel>();
                ParameterModel parameter = new ParameterModel();
                parameter.Name = "value";
                parameter.Type = Type;
                method.ParameterModels.Add(parameter);
                //设置属性
                method.SetPropertyModel(this, PropertyEnum.Set);
                return method;
            }
            return null;
        }

        /// <summary>
        /// 比较属性是否相等
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool IsEquals(PropertyModel model)
		{
            //比较属性是否相等
            if (Name.ToLower() != model.Name.ToLower())
            {
                // Only names are compared, ignoring case, so Count and count are equal whatever
                // their types; a null Name on either side throws.
                return false;
            }
            return true;

        }

    }
}
