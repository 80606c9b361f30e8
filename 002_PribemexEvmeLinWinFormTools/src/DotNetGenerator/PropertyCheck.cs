/*
 * Validates a property by checking its type with TypeCheck.IsErrorParameter. On failure it returns
 * true and adds a localized message naming the type's full name.
 */
using Pribemex.EvmeLin.WinFormTools.Common;
using Pribemex.EvmeLin.WinFormTools.Properties;
using System;
using System.Collections.Generic;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
     class PropertyCheck
    {
        public static bool IsError(PropertyModel property,ref List<string> listMessage)
        {
            bool bErr = false;
            // The shared list is cleared first, so afterward it holds only this property's
            // messages.
            listMessage.Clear();

            if (TypeCheck.IsErrorParameter(property.Type,ref listMessage))
            {
                bErr = true;
                string strTypeName = property.Type.GetFullName();
                listMessage.Add(String.Format(DotNetGeneratorLang.PropertyErrorMessage, strTypeName));
            }

            return bErr;
        }
    }
}
