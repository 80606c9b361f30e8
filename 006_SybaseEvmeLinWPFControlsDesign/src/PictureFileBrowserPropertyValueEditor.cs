/*
 * Gives a picture property an inline editor template from EditorResources, plus a single-selection
 * open-file dialog that stores the chosen file's full path as the property's string value.
 */
using System.Windows;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Collections.Generic;
using Microsoft.Windows.Design.PropertyEditing;
using Sybase.EvmeLin.WPF.Controls.Design.Properties;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
   public class PictureFileBrowserPropertyValueEditor : DialogPropertyValueEditor
   {
      public PictureFileBrowserPropertyValueEditor()
      {
         this.InlineEditorTemplate =
                 (DataTemplate)EditorResources.Instance["PictureFileBrowserInlineEditorTemplate"] as DataTemplate;
      }

      public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
      {
         Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
         dlg.Title = Resources.ImageTitle;   
         dlg.Multiselect = false;
         dlg.Filter = Resources.ImageFilter;   
         dlg.FilterIndex = 1;   
         dlg.RestoreDirectory = true;   
         bool? result = dlg.ShowDialog();
         // GetValueOrDefault is false for both null and false, so cancelling or closing the dialog
         // leaves the property as it was.
         if (result.GetValueOrDefault() && result.HasValue)
         {
            propertyValue.StringValue = dlg.FileName;
         }
      }
   }
}
