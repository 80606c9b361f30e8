/*
 * The small kinds the generator passes around: what a generated function wraps, which parts of
 * the preview a setting change touches, and the runtime that loads the assembly.
 */
using System;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    /// <summary>
    /// 函数类型：普通方法、属性的 get 或 set
    /// </summary>
    public enum PropertyEnum
    {
        Plain = 0,
        Get = 1,
        Set = 2
    }

    /// <summary>
    /// 预览中需要刷新的元素
    /// </summary>
    [Flags]
    public enum PBElementEnum
    {
        PBL = 1,
        Object = 2,
        Function = 4,
        PropertyGet = 8,
        PropertySet = 16
    }

    /// <summary>
    /// 加载程序集使用的运行时，保存在设置里的值
    /// </summary>
    public static class TargetNetType
    {
        public const int Framework = 0;
        public const int Core = 1;
    }
}
