/*
 * Turns a loaded assembly into the AssemblyModel tree used by the generator. Every exported type
 * becomes a ClassModel holding its methods, properties and events, and every type reference met
 * along the way becomes a TypeModel built by the recursive ParseType. Parse is the entry point and
 * the only caller of the private helpers. Each helper returns null for a null array and otherwise
 * a new list. Methods and properties are filtered and duplicates dropped through the models'
 * IsEquals, keeping the first one found in reflection order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    public class AssemblyParse
    {
        public static AssemblyModel Parse(Assembly assembly)
        {
            AssemblyModel modeAssembly = new AssemblyModel();

            string path = assembly.Location;
            modeAssembly.FullName = assembly.FullName;
            modeAssembly.FilePath = path;

            //获取程序集中的公开类
            try
            {
                // Exceptions from reading the exported types are rethrown unchanged, so a failing
                // assembly produces no model and the caller must handle the error.
                Type[] types = assembly.GetExportedTypes();
                modeAssembly.ClassModels = ParseClasss(types);
            }
            catch (Exception)
            {
                throw;
            }

            return modeAssembly;
        }
        #region 解析公开类
        /// <summary>
        /// 解析公开类
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        private static List<ClassModel> ParseClasss(Type[] types)
        {
            if (types == null)
                return null;

            List<ClassModel> classModels = new List<ClassModel>();
            foreach (var type in types)
            {
                // Nested public types report IsNotPublic as false, so they pass this check along
                // with top-level public ones.
                if (type.IsNotPublic)
                    continue;
                ClassModel classModel = new ClassModel();
                classModel.Name = type.Name;
                classModel.NamespaceName = type.Namespace;
                classModel.FullName = type.FullName;
                classModel.IsInterface = type.IsInterface;
                classModel.IsAbstract = type.IsAbstract;
                classModel.IsSealed = type.IsSealed;
                classModel.IsValueType = type.IsValueType;
                classModel.IsEnum = type.IsEnum;
                // 获取构造函数
                var constructors = type.GetConstructors();

                // GetConstructors returns only public instance constructors. So interfaces, static
                // classes, enums and types with only non-public constructors are flagged, and a
                // struct that declares no constructor is flagged too.
                classModel.IsNotInstance = constructors.Count() == 0;
                if (type.IsGenericType)
                {
                    classModel.IsGenericType = type.IsGenericType;
                    TypeModel typeModel = ParseType(type);
                    // For a generic type the reflection name, such as List`1, is replaced by the
                    // display name built from the parsed TypeModel, whose own name has the arity
                    // suffix removed.
                    classModel.Name = DotNetDisplayExpansion.GetFullName(typeModel);
                }
                // IsSubclassOf is false for Delegate itself, so only the delegate types derived
                // from it are marked.
                classModel.IsDelegate = type.IsSubclassOf(typeof(Delegate));

                // These flags also return public instance methods inherited from base types;
                // ParseMethods drops those declared in other assemblies.
                var methodInfos = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                var propertyInfos = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.SetProperty | BindingFlags.GetProperty);
                var eventinfo = type.GetEvents(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);

                classModel.MethodModels = ParseMethods(methodInfos);
                classModel.PropertyModels = ParsePropertys(propertyInfos);
                classModel.EventModels = ParseEvents(eventinfo);
                classModels.Add(classModel);
            }
            return classModels;
        }
        #endregion

        #region 解析 方法
        /// <summary>
        /// 解析 方法信息
        /// </summary>
        /// <param name="methodInfos"></param>
        /// <returns></returns>
        private static List<MethodModel> ParseMethods(MethodInfo[] methodInfos)
        {
            if (methodInfos == null)
                return null;
            List<MethodModel> methodModels = new List<MethodModel>();
            foreach (var methodInfo in methodInfos)
            {
                // Special-name methods are property and event accessors and operators, so they are
                // skipped. A method whose declaring type lives in another assembly, such as
                // ToString inherited unchanged from System.Object, is skipped too.
                if (methodInfo.IsSpecialName || methodInfo.DeclaringType.Assembly != methodInfo.ReflectedType.Assembly)
                {
                    continue;
                }
                MethodModel methodModel = new MethodModel();
                methodModel.Name = methodInfo.Name;
                Type type = methodInfo.ReturnType;
                methodModel.ReturnType = ParseType(type);

                var parameterInfos = methodInfo.GetParameters();
                methodModel.ParameterModels = ParseParameters(parameterInfos);
                // 通过下代码，合并参数完全一样的方法，精简对象

                if (!methodModels.Exists((model) => model.IsEquals(methodModel)))
                {
                    methodModels.Add(methodModel);
                }
            }
            return methodModels;
        }
        #endregion

        #region 解析 参数
        /// <summary>
        /// 解析参数信息
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private static List<ParameterModel> ParseParameters(ParameterInfo[] parameters)
        {
            if (parameters == null)
                return null;
            List<ParameterModel> parameterModels = new List<ParameterModel>();
            foreach (var parameter in parameters)
            {
                ParameterModel parameterModel = new ParameterModel();
                parameterModel.Name = parameter.Name;
                // IsOut and IsIn come from the parameter's metadata flags. A C# ref parameter has
                // neither and shows up only as IsByRef on its type.
                parameterModel.IsByOut = parameter.IsOut;
                parameterModel.IsByIn = parameter.IsIn;
                Type type = parameter.ParameterType;
                parameterModel.Type = ParseType(type);
                parameterModels.Add(parameterModel);
            }

            return parameterModels;
        }
        #endregion

        #region 解析 属性
        /// <summary>
        /// 解析 属性信息
        /// </summary>
        /// <param name="propertyInfos"></param>
        /// <returns></returns>
        private static List<PropertyModel> ParsePropertys(PropertyInfo[] propertyInfos)
        {
            if (propertyInfos == null)
                return null;
            List<PropertyModel> propertyModels = new List<PropertyModel>();

            foreach (var propertyInfo in propertyInfos)
            {
                if (propertyInfo.IsSpecialName)
                {
                    continue;
                }
                // 获取索引器参数，不支持索引器
                var parameters = propertyInfo.GetIndexParameters();

                // Indexers such as this[int] have index parameters and are left out entirely.
                if (parameters.Length > 0)
                {
                    continue;
                }
                PropertyModel propertyModel = new PropertyModel();

                propertyModel.Name = propertyInfo.Name;
                Type type = propertyInfo.PropertyType;
                propertyModel.Type = ParseType(type);



                // Passing true also returns non-public accessors, so the IsPublic checks decide
                // the flags: a property with a public getter and private setter gets only
                // IsReader.
                MethodInfo getter = propertyInfo.GetGetMethod(true);
                MethodInfo setter = propertyInfo.GetSetMethod(true);
                if (getter != null && getter.IsPublic)
                    propertyModel.IsReader = true;
                if (setter != null && setter.IsPublic)
                    propertyModel.IsWrite = true;
                // Kept only when no earlier property reports IsEquals true for it, so the first of
                // two matching properties wins.
                if (!propertyModels.Exists((model) => model.IsEquals(propertyModel)))
                    propertyModels.Add(propertyModel);
            }

            return propertyModels;
        }
        #endregion

        #region 解析 事件
        /// <summary>
        /// 解析 事件信息
        /// </summary>
        /// <param name="eventinfos"></param>
        /// <returns></returns>
        private static List<EventModel> ParseEvents(EventInfo[] eventinfos)
        {
            if (eventinfos == null)
                return null;
            List<EventModel> eventModels = new List<EventModel>();
            foreach (var eventinfo in eventinfos)
            {
                EventModel eventModel = new EventModel();
                eventModel.Name = eventinfo.Name;
                // Only the simple name of the handler type is stored, without namespace and
                // without ParseType, so a generic EventHandler<T> is stored as EventHandler`1.
                // Events are neither filtered nor de-duplicated.
                eventModel.Type = eventinfo.EventHandlerType.Name;
                eventModels.Add(eventModel);
            }
            return eventModels;
        }
        #endregion

        #region 解析类型
        /// <summary>
        /// 解析类型  递归解析
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static TypeModel ParseType(Type type)
        {
            // Checks run in the order void, by-ref, array, generic, plain. Each returns as soon as
            // it applies, except by-ref, which unwraps the type and continues.
            if (type == null) return null;

            TypeModel modelType = new TypeModel();
            if (type == typeof(void))
            {
                modelType.IsVoid = true;
                return modelType;
            }
            // A ref or out parameter type such as Int32& is flagged and replaced by its element
            // type, so the remaining checks describe Int32. An int[]& ends with both IsByRef and
            // IsArray set.
            if (type.IsByRef)
            {
                modelType.IsByRef = true;
                type = type.GetElementType();
            }
            if (type.IsArray)
            {
                modelType.IsArray = true;
                // 数组维度
                modelType.ArrayRank = type.GetArrayRank();
                Type elementType = type.GetElementType();
                modelType.ElementType = ParseType(elementType);
                return modelType;
            }
            if (type.IsGenericType)//泛型的基型
            {
                modelType.IsGenericType = true;
                Type baseDefinition = type.GetGenericTypeDefinition();
                var arguments = type.GetGenericArguments();
                // The arity suffix is cut at the backtick: Dictionary`2 becomes Dictionary with
                // two GenericArguments. Nullable<int> becomes Nullable with one argument whose
                // Name is Int32 and Namespace is System.
                var s = baseDefinition.Name;
                var index = s.IndexOf('`');
                if (index >= 0)
                    s = s.Substring(0, index);
                modelType.Name = s;
                modelType.Namespace = baseDefinition.Namespace;
                modelType.GenericArguments = new List<TypeModel>();
                foreach (var item in arguments)
                {
                    var itemType = ParseType(item);
                    modelType.GenericArguments.Add(itemType);
                }

                return modelType;
            }
            // Any other type, including a generic parameter such as T, is described by its plain
            // name and namespace.
            modelType.Namespace = type.Namespace;
            modelType.Name = type.Name;

            return modelType;
        }
        #endregion

    }
}
