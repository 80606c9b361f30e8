/*
 * Treats every event as an error: IsError always empties the given list, adds one message naming
 * the event type and returns true.
 */
using System;
using System.Collections.Generic;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    class EventCheck
    {
        public static bool IsError(EventModel eventModel,ref List<string> listMessage)
        {
            listMessage.Clear();
            listMessage.Add(string.Format(DotNetGeneratorLang.EventErrorMessage,eventModel.Type));
            return true;
        }
    }
}
