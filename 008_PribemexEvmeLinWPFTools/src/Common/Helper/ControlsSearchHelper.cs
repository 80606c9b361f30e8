/*
 * Searches the WPF visual tree around an element for elements of a given type, optionally limited
 * to one name. Lookups go upward through parents or downward depth-first in child index order. A
 * null or empty name matches any element of the type.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Pribemex.EvmeLin.WPFTools.Common.Helper
{
    class ControlsSearchHelper
    {
        //查找父元素
        public static T GetParentObject<T>(DependencyObject obj, string name = null) where T : FrameworkElement
        {
            // Starts at the parent, so obj itself is never returned even if it matches.
            DependencyObject parent = VisualTreeHelper.GetParent(obj);
            while (parent != null)
            {
                if (parent is T && (((T)parent).Name == name || string.IsNullOrEmpty(name)))
                {
                    return (T)parent;
                }
                parent = VisualTreeHelper.GetParent(parent);
            }
            return null;
        }

        //查找子元素
        public static T GetChildObject<T>(DependencyObject obj, string name = null) where T : FrameworkElement
        {
            DependencyObject child = null;
            T grandChild = null;
            // Depth-first: a child's whole subtree is searched before its next sibling, and the
            // first match found is returned.
            for(int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                // A matching child is returned without searching beneath it.
                if (child is T && (((T)child).Name == name || string.IsNullOrEmpty(name)))
                {
                    return (T)child;
                }
                else
                {
                    grandChild = GetChildObject<T>(child,name);
                    if (grandChild != null)
                        return grandChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike GetChildObject, a matching child's subtree is still searched, so nested matches
        /// are all included, each parent before its descendants.
        /// </summary>
        public static List<T> GetChildObjects<T>(DependencyObject obj, string name = null) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child is T && (((T)child).Name == name || string.IsNullOrEmpty(name)))
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child, name));
            }
            return childList;
        }

        /// <summary>
        /// A lazy iterator yielding every descendant of type T, with no name filter; a null root
        /// yields nothing, and nothing runs until it is enumerated.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }
    }

}
