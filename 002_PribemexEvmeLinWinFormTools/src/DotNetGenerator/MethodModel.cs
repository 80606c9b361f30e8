/*
 * Models a public .NET method: its name, return type and parameters. An accessor built by
 * PropertyModel also keeps a link to its property and whether it is the getter or the setter;
 * these are plain fields, so the XML form of the model carries only the method itself.
 */
using System;
using System.Collections.Generic;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    /// <summary>
    /// 方法模型
    /// </summary>
    [Serializable]
    public class MethodModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 返回类型
        /// </summary>
        public TypeModel ReturnType { get; set; }

        /// <summary>
        /// 参数列表
        /// </summary>
        public List<ParameterModel> ParameterModels { get; set; }

        private PropertyModel _propertyModel;
        private PropertyEnum _propertyEnum = PropertyEnum.Plain;

        public void SetPropertyModel(PropertyModel propertyModel, PropertyEnum propertyEnum)
        {
            _propertyModel = propertyModel;
            _propertyEnum = propertyEnum;
        }

        /// <summary>
        /// The property this accessor belongs to, or null for an ordinary method.
        /// </summary>
        public PropertyModel GetPropertyModel()
        {
            return _propertyModel;
        }

        public PropertyEnum GetPropertyEnum()
        {
            return _propertyEnum;
        }

        /// <summary>
        /// Two methods are the same when their names match ignoring case and their parameters have
        /// the same types, passed the same way, in the same order.
        /// </summary>
        public bool IsEquals(MethodModel model)
        {
            if (Name.ToLower() != model.Name.ToLower())
                return false;
            if (ParameterModels.Count != model.ParameterModels.Count)
                return false;
            for (int i = 0; i < ParameterModels.Count; i++)
            {
                TypeModel left = ParameterModels[i].Type;
                TypeModel right = model.ParameterModels[i].Type;
                if (left.IsByRef != right.IsByRef || left.GetFullName() != right.GetFullName())
                    return false;
            }
            return true;
        }
    }
}
