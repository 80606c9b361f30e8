/*
 * Builds, once per process, a sorted list of picture names from ImageResource's image list. The
 * static constructor sorts the image keys case-insensitively and converts each through
 * PBWPFPictureNameConverter under en-US. It keeps the results in three public static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    // This class allows customising the sorting mechanism used when calling Sort.
    class SortbyName : IComparer
    {
        // The Compare method compares the two objects case-insensitively.
        int IComparer.Compare(Object x, Object y)
        {
            return ((new CaseInsensitiveComparer()).Compare(x, y));

        }
    }

    public static class PictureCache
    {
        public static string pictureName;
        public static ArrayList items;
        public static string sLargestItem;
        
        static PictureCache()
        {
            pictureName = "";
            items = new ArrayList();
            sLargestItem = "";
            ArrayList arData = new ArrayList();
            Dictionary<string, ImageID>  imageList = ImageResource.Instance.getImageList();
            foreach (KeyValuePair<string, ImageID> kvp in imageList)
            {
                arData.Add(kvp.Key.ToString());
            }

            SortbyName sortbytypecodeasc = new SortbyName();
            // Sorts the whole list with SortbyName's case-insensitive comparison, so keys "b" and
            // "A" order as "A", "b".
            arData.Sort(0, arData.Count, sortbytypecodeasc);

            int i = 0;
            System.Globalization.CultureInfo en = new System.Globalization.CultureInfo("en-US");
            PBWPFPictureNameConverter converter = new PBWPFPictureNameConverter();
            string pictureVal;
            foreach (string item in arData)
            {
                pictureVal = (string) converter.ConvertTo(null, en, item, typeof(string));
                // Each name is followed by a comma, so pictureName ends with one, e.g. "A,b,".
                pictureName = pictureName + pictureVal + ",";
                i++;
                // Strict greater-than keeps the first of several equally long names.
                if (pictureVal.Length > sLargestItem.Length)
                {
                    sLargestItem = pictureVal;
                }
                // Items are numbered from 1 in sorted order, since i is incremented before use.
                items.Add(new DropDownPictureListBoxItem(pictureVal, i));
            }
        }
    }
}
