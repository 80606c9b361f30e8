/*
 * Decides whether a .NET type can become a wrapper object: it must be a class that can be
 * created, so interfaces, enums, delegates, structs, static, abstract and generic classes and
 * classes without a public constructor are rejected, each with one message that names it.
 */
using System.Collections.Generic;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    internal class ClassCheck
    {
        public static bool IsError(ClassModel classModel, ref List<string> listMessage)
        {
            listMessage.Clear();
            string message = null;
            if (classModel.IsInterface)
                message = DotNetGeneratorLang.InterfaceErrorMessage;
            else if (classModel.IsEnum)
                message = DotNetGeneratorLang.EnumErrorMessage;
            else if (classModel.IsDelegate)
                message = DotNetGeneratorLang.DelegateErrorMessage;
            else if (classModel.IsValueType)
                message = DotNetGeneratorLang.StructErrorMessage;
            else if (classModel.IsAbstract && classModel.IsSealed)
                message = DotNetGeneratorLang.StaticErrorMessage;
            else if (classModel.IsAbstract)
                message = DotNetGeneratorLang.AbstractErrorMessage;
            else if (classModel.IsGenericType)
                message = DotNetGeneratorLang.GenericErrorMessage;
            else if (classModel.IsNotInstance)
                message = DotNetGeneratorLang.NotInstantErrorMessage;

            if (message == null)
                return false;
            listMessage.Add(string.Format(message, classModel.Name));
            return true;
        }
    }
}
