namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// Xml 错误消息类
    /// </summary>
    public class XMLErrorModel
    {
        /// <summary>
        /// 行号
        /// </summary>
        public int LineNumber { get; set; }
        /// <summary>
        /// 行记录
        /// </summary>
        public int LinePosition { get; set; }
        /// <summary>
        /// 错误消息
        /// </summary>
        public string Message { get; set; }
    }
}
