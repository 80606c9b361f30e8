/*
 * Holds one image resource with its descriptive fields. Only Image raises PropertyChanged, so
 * bindings refresh when the bitmap changes but not when the other fields do.
 */
using System.Drawing;
using Pribemex.EvmeLin.WinFormTools.Common.MVVM;

namespace Pribemex.EvmeLin.WinFormTools.Common
{
	/// <summary>
	/// 资源图片模型
	/// </summary>
	public class ResoureImageModel : NotifyPropertyChanged
	{

		/// <summary>
		/// 图形名称
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// 图形
		/// </summary>
		public Bitmap Image
		{
			get { return image; }
			set
			{
				// Bitmaps are compared by reference, so assigning the same Bitmap again raises no
				// notification.
				if (image != value)
				{
					image = value;
					OnPropertyChanged("Image");
				}
			}
		}

		/// <summary>
		/// IntPtrName
		/// </summary>
		public System.IntPtr IntPtrName { get; set; }

		/// <summary>
		/// 索引
		/// </summary>
		public int Index { get; set; }

		/// <summary>
		/// 文件格式
		/// </summary>
		public string FileFormat { get; set; }

		/// <summary>
		/// 文件大小
		/// </summary>
		public string FileSize { get; set; }

		/// <summary>
		/// 类别
		/// </summary>
		public string Category { get; set; }

		/// <summary>
		/// 私有属性
		/// </summary>
		private Bitmap image;

	}
}
