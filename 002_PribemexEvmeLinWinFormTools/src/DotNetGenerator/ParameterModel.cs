namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
	/// <summary>
	/// 参数模型
	/// </summary>
	[System.Serializable]
	public class ParameterModel
    {

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public TypeModel Type { get; set; }

        /// <summary>
        /// 是否是out 参数
        /// </summary>
        public bool IsByOut { get; set; }

        /// <summary>
        /// 是否是in 参数
        /// </summary>
        public bool IsByIn { get; set; }

    }
}
