namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
	/// <summary>
	/// 事件模型
	/// </summary>
	[System.Serializable]
	public class EventModel
    {

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

    }

}
