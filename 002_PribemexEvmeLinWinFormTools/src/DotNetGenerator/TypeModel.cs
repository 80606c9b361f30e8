/*
 * Describes a .NET type for conversion: a named type, an array wrapping an ElementType, or a
 * generic type with arguments. ToString collapses arrays to their innermost element and generics
 * to their first argument, which gives the name that type mapping keys on. The counting methods
 * walk the ElementType chain to measure array nesting. IsByteTow combines both to spot a byte
 * array nested exactly two levels deep whose levels are all single-rank.
 */
using System.Collections.Generic;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
	/// <summary>
	/// 类型模型
	/// </summary>
	[System.Serializable]
	public class TypeModel
    {

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 是否是ref（引用） out在c#方式不支持
        /// </summary>
        public bool IsByRef { get; set; }

        /// <summary>
        /// 是否是数组
        /// </summary>
        public bool IsArray { get; set; }

        /// <summary>
        /// 是否返回类型为void
        /// </summary>
        public bool IsVoid { get; set; }

        /// <summary>
        /// 是否泛型
        /// </summary>
        public bool IsGenericType { get; set; }

        /// <summary>
        /// 数组维数
        /// </summary>
        public int ArrayRank { get; set; }

        /// <summary>
        /// 数组类型
        /// </summary>
        public TypeModel ElementType { get; set; }

        /// <summary>
        /// 泛型类型
        /// </summary>
        public List<TypeModel> GenericArguments { get; set; }

        /// <summary>
        /// 命名空间
        /// </summary>
        public string Namespace { get; set; }

        /// <summary>
        /// 重写ToString()
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Recursion reaches the non-array element, so int[][] yields the same string as int,
            // and ElementType must be set whenever IsArray is true. A generic such as
            // Nullable<Int32> yields its first argument, System.Int32.
            if (IsArray)
			{
                return ElementType.ToString();
            }
            else if (IsGenericType)
            {
                //理论上有两个但是只有第一个能用
                return GenericArguments[0].Namespace + "." + GenericArguments[0].Name;
            }
            else
            {
                return Namespace + "." + Name;
            } 
        }

        /// <summary>
        /// 是否判空
        /// </summary>
        /// <returns></returns>
        public bool IsNullable()
        {
            // True only for a generic type named Nullable, either directly or as an array's
            // innermost element; every non-generic type gives false.
            if (IsArray)
			{
                return ElementType.IsNullable();
            }
            else if (IsGenericType)
            {
                if(Name == "Nullable")
				{
                    return true;
                }
				else
				{
                    return false;
                }
            }
            else
            {
                return false;
            }  
        }

        /// <summary>
        /// 是否与PB Long 匹配
        /// </summary>
        /// <returns></returns>
        public bool IsByteTow()
        {
            //1 不是数组
            if (GetArrayRankCount() > 0)
            {
                // Any level with ArrayRank above 1, such as byte[,], rules the type out here.
                return false;
            }
            //2 关系转化到PB中 等价于一个Long
            int arrayCout = GetArrayCount();
            // Only two nesting levels pass: byte[][] gives 2 and, through ToString, System.Byte,
            // so it returns true, while byte[] gives 1 and returns false.
            if (arrayCout == 2)
            {
                string strType = ToString();
                switch (strType)
                {
                    case "System.Byte":
                        return true;
                }
            }
            //默认
            return false;
        }

        /// <summary>
        /// 获取数组维度数量
        /// </summary>
        /// <returns></returns>
        public int GetArrayRankCount()
		{
            if (IsArray)
            {
                int rankCount = 0;
                // Counts levels whose rank exceeds 1, not the total rank: a rank-2 array of rank-2
                // arrays gives 1 + 1 + 0 = 2, and int[][] gives 0.
                if (ArrayRank > 1)
				{
                    rankCount++;
				}

                rankCount += ElementType.GetArrayRankCount();
                return rankCount;
            }
            return 0;


        }

        /// <summary>
        /// 获取数组数量
        /// </summary>
        /// <returns></returns>
        public int GetArrayCount()
        {
            int arrayCount = 0;
            if (IsArray)
            {
                // Counts nesting levels regardless of rank: int[][] gives 1 + 1 + 0 = 2, and
                // int[,] gives 1.
                arrayCount++;
                return arrayCount + ElementType.GetArrayCount();
            }
            return arrayCount;
        }
    }
}
