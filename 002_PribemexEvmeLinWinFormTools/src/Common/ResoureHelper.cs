/*
 * Lists and loads image resources from a native module reached through ResourceInterfacesImport.
 * InitResource starts the module. GetResoureInfo walks bitmaps, icons, cursors and PNGs by index
 * and builds one ResoureImageModel per entry, each keeping the module's native name pointer, its
 * category path and its size text. GetResouresCategory folds the "|"-separated category paths of
 * those records into an ImageCategory tree. GetResoureImage passes a record's stored name pointer
 * back to the module, turns the returned native handle or byte block into a managed Bitmap, and
 * releases the native object. Dispose calls the module's de-initialization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Pribemex.EvmeLin.WinFormTools.ImageSelector;
using System.Drawing;
using System.Runtime.InteropServices;
using Pribemex.EvmeLin.WinFormTools.Common;
using System.IO;
using System.Security.Policy;

namespace Pribemex.EvmeLin.WinFormTools.Common
{
    public class ResoureHelper : IDisposable
    {
        #region 外部接口/INTERFACE
        /// <summary>
        /// 初始化PB资源模块
        /// </summary>
        /// <returns></returns>
        public bool InitResource()
        {
            return ResourceInterfacesImport.InitResourceModule();
        }

        /// <summary>
        /// PB资源模块是否是本地
        /// </summary>
        /// <param name="strFileImage">PB资源模块全路径</param>
        /// <returns></returns>
        public bool GetIsLocal(string strFileImage)
        {
            // Null, empty or whitespace input returns false, as does a path ending in '!'; any
            // other path returns true, so "a!" gives false and "a" gives true.
            if (!string.IsNullOrWhiteSpace(strFileImage))
            {
                if (strFileImage[strFileImage.Length - 1] == '!')
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取资源的PB分类情况
        /// </summary>
        /// <param name="listModel"></param>
        /// <returns></returns>
        public List<ImageCategory> GetResouresCategory(List<ResoureImageModel> listModel)
        {
            // Each distinct category path is split on '|' and walked level by level. A node
            // already present at a level is reused, and a missing one is created, so "A|B" and
            // "A|C" give one root A with children B and C. Null categories are skipped, and only
            // root nodes start expanded (i < 1).
            List<ImageCategory> listICategory = new List<ImageCategory>();
            //相关内容的节点输出
            listModel.Where(item => item.Category == null);
            //获取要显示的各级目录
            IOrderedEnumerable<string> listCategory = listModel.Select(item => item.Category).Distinct().OrderBy(item => item);
            //获取所有的分类目录
            foreach (string category in listCategory)
            {
                if(category != null)
                {
                    //获取该目录的，每个级别名称的列表
                    string[] arrayItem = category.Split('|');
                    int length = arrayItem.Length;
                    // A cursor over the list for the current level; it starts at the roots and
                    // moves down to the Children of each node it matches or creates.
                    List<ImageCategory> listIm = listICategory;
                    for (int i = 0; i < length; i++)
                    {
                        string strItem = arrayItem[i];
                        //当前级别的对应类别中ImageCategory
                        ImageCategory imageCategory = listIm.Where(category1 => category1.CategoryName == strItem)
                                                            .FirstOrDefault();
                        //当不存在该类对应的ImageCategory时
                        if (imageCategory == null)
                        {
                            //获取当前类别的全名称
                            string strCategoryFull = "";
                            // Builds the full path of levels 0 through i, so for "A|B|C" at i = 1
                            // it gives "A|B".
                            for (int j = 0; j <= i; j++)
                            {
                                strCategoryFull += arrayItem[j] + "|";
                            }
                            //并除去末尾的 |
                            strCategoryFull = strCategoryFull.TrimEnd('|');
                            ImageCategory imageCategory1 = new ImageCategory
                            {
                                CategoryFull = strCategoryFull,
                                CategoryName = strItem,
                                IsExpanded = i < 1,
                            };
                            //添加该类到父级别下
                            listIm.Add(imageCategory1);
                            //获取当前类别的下级类别列表
                            listIm = imageCategory1.Children;
                        }
                        else
                        {
                            //get next cate item's layer from this item,
                            //把listCate指向下一个类目（层次）
                            listIm = imageCategory.Children;
                        }
                    }
                }
            }
            return listICategory;
        }
        #endregion

        #region GetResoureInfo
        /// <summary>
        /// 获取资源信息
        /// </summary>
        /// <param name="strResouresTypes">资源类型，如：B，I，P ，可组合</param>
        /// <returns></returns>
        public List<ResoureImageModel> GetResoureInfo(string strResouresTypes)
        {
            //转换类型为大写
            strResouresTypes = strResouresTypes.ToUpper();
            List<ResoureImageModel> lstRim = new List<ResoureImageModel>();
            // Each letter adds one resource type, in the order the letters appear. Lowercase works
            // because of the ToUpper call, 'C' for cursors is accepted, and unknown letters are
            // ignored. A repeated letter adds that type again, so "BB" lists every bitmap twice.
            // Null input throws at ToUpper.
            foreach (char type in strResouresTypes)
            {
                switch (type)
                {
                    case 'B':
                        lstRim.AddRange( GetALLBitmapName());
                        break;
                    case 'I':
                        lstRim.AddRange(GetALLIconName());
                        break;
                    case 'C':
                        lstRim.AddRange(GetALLCursorName());
                        break;
                    case 'P':
                        lstRim.AddRange(GetALLPngName());
                        break;
                }

            }
            return lstRim;
        }

        /// <summary>
        /// 返回所有的Bitmap名称
        /// </summary>
        /// <returns></returns>
        private List<ResoureImageModel> GetALLBitmapName()
        {
            // Each index from 0 to count - 1 yields name, category and size strings from the
            // module. The raw name pointer is kept because GetResoureImage loads the image through
            // it. Index is the position within this type only, so the same index appears under
            // different types.
            uint count = ResourceInterfacesImport.GetBitmapCount();
            List<ResoureImageModel> lstRim = new List<ResoureImageModel>();
            for (uint i = 0; i < count; i++)
            {
                ResoureImageModel rim = new ResoureImageModel();
                IntPtr pIntPtrName = ResourceInterfacesImport.GetBitmapName(i);
                IntPtr pPtrCategory = ResourceInterfacesImport.GetBitmapCategory(i);
                IntPtr pSize = ResourceInterfacesImport.GetBitmapSize(i);
                string strName = Marshal.PtrToStringAuto(pIntPtrName);
                string strCategory = Marshal.PtrToStringAuto(pPtrCategory);
                string strSize = Marshal.PtrToStringAuto(pSize);
                rim.IntPtrName = pIntPtrName;
                rim.Name = strName;
                // Convert.ToInt32 throws OverflowException for any index above int.MaxValue.
                rim.Index = Convert.ToInt32(i);
                // This tag must match a case in GetResoureImage, or the record loads as null.
                rim.FileFormat = "Bitmap";
                rim.Category = strCategory;
                rim.FileSize = strSize;
                lstRim.Add(rim);
            }
            return lstRim;
        }

        private List<ResoureImageModel> GetALLIconName()
        {
            // Same steps as for bitmaps, but using the icon functions and the tag "Icon".
            uint count = ResourceInterfacesImport.GetIconCount();
            List<ResoureImageModel> lstRim = new List<ResoureImageModel>();
            for (uint i = 0; i < count; i++)
            {
                ResoureImageModel rim = new ResoureImageModel();
                IntPtr pIntPtrName = ResourceInterfacesImport.GetIconName(i);
                IntPtr pPtrCategory = ResourceInterfacesImport.GetIconCategory(i);
                IntPtr pSize = ResourceInterfacesImport.GetIconSize(i);
                string strName = Marshal.PtrToStringAuto(pIntPtrName);
                string strCategory = Marshal.PtrToStringAuto(pPtrCategory);
                string strSize = Marshal.PtrToStringAuto(pSize);
                rim.IntPtrName = pIntPtrName;
                rim.Name = strName;
                rim.Index = Convert.ToInt32(i);
                rim.FileFormat = "Icon";
                rim.Category = strCategory;
                rim.FileSize = strSize;
                lstRim.Add(rim);
            }
            return lstRim;
        }

        private List<ResoureImageModel> GetALLCursorName()
        {
            // Same steps as for bitmaps, but using the cursor functions and the tag "Cursor".
            uint count = ResourceInterfacesImport.GetCursorCount();
            List<ResoureImageModel> lstRim = new List<ResoureImageModel>();
            for (uint i = 0; i < count; i++)
            {
                ResoureImageModel rim = new ResoureImageModel();
                IntPtr pIntPtrName = ResourceInterfacesImport.GetCursorName (i);
                IntPtr pPtrCategory = ResourceInterfacesImport.GetCursorCategory(i);
                IntPtr pSize = ResourceInterfacesImport.GetCursorSize(i);
                string strName = Marshal.PtrToStringAuto(pIntPtrName);
                string strCategory = Marshal.PtrToStringAuto(pPtrCategory);
                string strSize = Marshal.PtrToStringAuto(pSize);
                rim.IntPtrName = pIntPtrName;
                rim.Name = strName;
                rim.Index = Convert.ToInt32(i);
                rim.FileFormat = "Cursor";
                rim.Category = strCategory;
                rim.FileSize = strSize;
                lstRim.Add(rim);
            }
            return lstRim;
        }

        private List<ResoureImageModel> GetALLPngName()
        {
            // Same steps as for bitmaps, but using the PNG functions and the tag "Png".
            uint count = ResourceInterfacesImport.GetPngCount();
            List<ResoureImageModel> lstRim = new List<ResoureImageModel>();
            for (uint i = 0; i < count; i++)
            {
                ResoureImageModel rim = new ResoureImageModel();
                IntPtr pIntPtrName = ResourceInterfacesImport.GetPngName (i);
                IntPtr pPtrCategory = ResourceInterfacesImport.GetPngCategory(i);
                IntPtr pSize = ResourceInterfacesImport.GetPngSize(i);
                string strName = Marshal.PtrToStringAuto(pIntPtrName);
                string strCategory = Marshal.PtrToStringAuto(pPtrCategory);
                string strSize = Marshal.PtrToStringAuto(pSize);
                rim.IntPtrName = pIntPtrName;
                rim.Name = strName;
                rim.Index = Convert.ToInt32(i);
                rim.FileFormat = "Png";
                rim.Category = strCategory;
                rim.FileSize = strSize;
                lstRim.Add(rim);
            }
            return lstRim;
        }
        #endregion

        #region GetResoureImage
        public Bitmap GetResoureImage(ResoureImageModel model)
        {
            string type = model.FileFormat;
            // Dispatches on the tag that the enumerators wrote; any other FileFormat returns null.
            switch (type)
            {
                case "Bitmap":
                    return GetBitmapResource(model.IntPtrName );
                case "Icon":
                    return GetIconResource(model.IntPtrName );
                case "Cursor":
                    return GetCursorResource(model.IntPtrName );
                case "Png":
                    return GetPngResource(model.IntPtrName );
            }
            return null ;
        }

        private Bitmap GetBitmapResource(IntPtr intPtr)
        {
            //获取Int地址指针
            IntPtr objPtr = intPtr;
            //得到句柄IntPtr
            IntPtr m_Obj = ResourceInterfacesImport.LoadBitmaps(objPtr);

            // A zero handle from the module means the load failed, and the caller gets null.
            if (m_Obj == IntPtr.Zero)
            {
                return null;
            }
            else
            {
                //Bitmap.MakeTransparent解决图片的透明效果
                Bitmap bitmap = System.Drawing.Image.FromHbitmap(m_Obj);
                // Pixels that exactly match ARGB (255, 192, 192, 192) become fully transparent.
                Color colour = Color.FromArgb(255, 192, 192, 192);
                bitmap.MakeTransparent(colour);
                //释放Bitmap资源
                ResourceInterfacesImport.DeleteBitmap(m_Obj);
                // The native handle is deleted before returning, while the Bitmap made by
                // FromHbitmap keeps its own copy of the pixels.
                return bitmap;
            }
        }

        private Bitmap GetIconResource(IntPtr intPtr)
        {
            IntPtr objPtr = intPtr;
            IntPtr m_Obj = ResourceInterfacesImport.LoadIcons(objPtr);

            if (m_Obj == IntPtr.Zero)
            {
                return null;
            }
            else
            {
                //Icon.FromHandle导致图片透明效果丢失
                Bitmap tempBitmap = System.Drawing.Icon.FromHandle(m_Obj).ToBitmap();
                Bitmap _Bitmap;
                // When the module flags the icon, it is scaled with bicubic interpolation into a
                // new 16x16 bitmap, so a 32x32 icon comes back as 16x16; otherwise the bitmap
                // keeps its native size.
                if (ResourceInterfacesImport.GetIconSystemFlag(objPtr))
                {
                    //重绘不失真
                    _Bitmap = new Bitmap(16, 16);
                    Graphics drawGraphics = System.Drawing.Graphics.FromImage(_Bitmap);
                    drawGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    drawGraphics.DrawImage(tempBitmap, 0, 0, 16, 16);
                    drawGraphics.Dispose();
                    tempBitmap.Dispose();
                }
                else
                {
                    _Bitmap = tempBitmap;
                }
                // ToBitmap has already produced a managed copy, so the native icon handle is
                // released before returning.
                ResourceInterfacesImport.DeleteIcon(m_Obj);
                return _Bitmap;
            }
        }

        private Bitmap GetCursorResource(IntPtr intPtr)
        {
            IntPtr objPtr = intPtr;
            IntPtr m_Obj = ResourceInterfacesImport.LoadCursors(objPtr);
            if (m_Obj == IntPtr.Zero)
            {
                return null;
            }
            else
            {
                // The cursor handle is read as an icon handle and released with the same
                // DeleteIcon call.
                Bitmap _Bitmap = System.Drawing.Icon.FromHandle(m_Obj).ToBitmap();
                ResourceInterfacesImport.DeleteIcon(m_Obj);
                return _Bitmap;
            }
        }

        private Bitmap GetPngResource(IntPtr intPtr)
        {
            IntPtr objPtr = intPtr;
            int len = 0;

            // The module returns a pointer to the PNG bytes and writes their count into len. The
            // bytes are copied into a managed array before decoding.
            IntPtr m_Obj = ResourceInterfacesImport.LoadPngByte(objPtr, ref len);
            if (m_Obj == IntPtr.Zero)
            {
                return null;
            }
            else
            {
                byte[] pngArray = new byte[len]; //新建一个问价大小等长的数组 
                Marshal.Copy(m_Obj, pngArray, 0, pngArray.Length);    //将文件内容拷贝到数组

                using (MemoryStream ms = new MemoryStream(pngArray)) //new一个内存流 
                {
                    Bitmap image2;
                    // The decoded image is copied into a new Bitmap so the result no longer
                    // depends on the MemoryStream, which is disposed when the using block ends.
                    using (Bitmap temp = new Bitmap(ms))
                    {
                        image2 = new Bitmap(temp);  //生成Bitmap对象 
                    }

                    return image2;
                }
            }
            
        }
        #endregion

        #region 实现IDisposable
        /// <summary>
        /// 将数据清除内存
        /// </summary>
        public void Dispose()
        {
            // Only the module's de-initialization is called here; bitmaps already returned remain
            // owned by their callers.
            ResourceInterfacesImport.DeInitResourceModule();
        }
        #endregion
    }
}
