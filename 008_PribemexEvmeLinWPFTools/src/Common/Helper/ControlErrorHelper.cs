/*
 * Gathers the validation error messages from TextBox controls found under a given WPF element, so
 * a form can tell whether any field currently fails validation.
 */
using Pribemex.EvmeLin.WPFTools.Common.WinAPI;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace Pribemex.EvmeLin.WPFTools.Common.Helper
{
    public class ControlErrorHelper
    {
        public static bool FormHasErrors(out List<string> strList, DependencyObject dependency)
        {
            StringBuilder strResult = new StringBuilder();

            strList = new List<string>();
            // GetErrors replaces the list through ref, so the result never includes messages from
            // an earlier call.
            GetErrors(ref strList, dependency);

            return strList.Count > 0;
        }

        private static void GetErrors(ref List<string> strList, DependencyObject depenency)
        {
            strList = new List<string>();

            List<TextBox> textBoxList = ControlsSearchHelper.GetChildObjects<TextBox>(depenency, null);
            foreach (var item in textBoxList)
            {
                if (Validation.GetHasError(item))
                {
                    foreach (ValidationError error in Validation.GetErrors(item))
                    {
                        // A TextBox can carry several errors, and each one adds its ErrorContent
                        // text, so a field with two failing rules contributes two entries.
                        string errorContent = error.ErrorContent.ToString();
                        strList.Add(errorContent);
                    }
                }
            }
        }
    }
}
