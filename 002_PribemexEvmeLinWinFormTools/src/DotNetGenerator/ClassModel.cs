using System;
using System.Collections.Generic;


namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    [Serializable]
    public class ClassModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 全名称
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 命名空间
        /// </summary>
        public string NamespaceName { get; set; }

        /// <summary>
        /// 是否是接口
        /// </summary>
        public bool IsInterface { get; set; }

        /// <summary>
        /// 是否是抽象类
        /// </summary>
        public bool IsAbstract { get; set; }

        /// <summary>
        /// 是否是密封类
        /// </summary>
        public bool IsSealed { get; set; }

        /// <summary>
        /// 是否是ValueType类成员
        /// </summary>
        public bool IsValueType { get; set; }

        /// <summary>
        /// 是否是Enum
        /// </summary>
        public bool IsEnum { get; set; }

        /// <summary>
        /// 是否是泛型
        /// </summary>
        public bool IsGenericType { get; set; }

        /// <summary>
        /// 是否是委托
        /// </summary>
        public bool IsDelegate { get; set; }

        /// <summary>
        /// 是否不能创建实例
        /// </summary>
        public bool IsNotInstance { get; set; }

        /// <summary>
        /// 判断类型是否满足反射成员的条件
        /// </summary>
        /// <returns></returns>
        public bool GetMemberInfo()
        {
            if (this.IsInterface || this.IsAbstract || this.IsSealed || 
                this.IsValueType || this.IsEnum || this.IsGenericType || this.IsDelegate)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 程序集属性列表
        /// </summary>
        public List<PropertyModel> PropertyModels { get; set; }

        /// <summary>
        /// 方法列表
        /// </summary>
        public List<MethodModel> MethodModels { get; set; }

        /// <summary>
        /// 事件列表
        /// </summary>
        public List<EventModel> EventModels { get; set; }
    }
}
