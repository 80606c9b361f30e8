/*
 * Shows the image selector dialog modally and returns the chosen path through a ref parameter. It
 * implements IImageSelector as a MarshalByRefObject, so calls can cross application domain
 * boundaries. Open creates a fresh view each time and tracks whether it is showing in
 * IsViewClosed, and Close lets other code shut the current dialog. OnHelpDialog raises HelpDialog
 * when it has subscribers and otherwise opens the built-in image selector help.
 */
using System;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.Common;
using Pribemex.EvmeLin.WinFormTools.Common.Helper;
using Pribemex.EvmeLin.WPFTools.Common;

namespace Pribemex.EvmeLin.WinFormTools.ImageSelector
{
    public class ImageSelectorReal : MarshalByRefObject, IImageSelector
    {
        #region Fields

        private ImageSelectorView _imageSelectorView;
        public bool IsViewClosed = true;
        private static bool _isRibbonBarfiltering = true;

        #endregion

        #region Public methods

        public static event Action HelpDialog;
        public static bool IsRibbonBarfiltering
        {
            get { return _isRibbonBarfiltering; }
            set { _isRibbonBarfiltering = value; }
        }
        public static void OnHelpDialog()
        {
           if (HelpDialog!=null)
           {
                HelpDialog();
                return;
           }
           PBHelpDialogHelper.HelpDialog(HelpDialogEnum.ImageSelector);
        }

        
        #endregion
    
        #region Public methods

        public void Open(ref string strFileImage, string strResourcesType, string strTitle, string strFilter)
        {
	        WindowGeneric.InitialDirectory = null;
            _imageSelectorView = new ImageSelectorView(strFileImage, strResourcesType, strTitle, strFilter);
            IsViewClosed = false;
            DialogHelper.ShowDialog(_imageSelectorView);
            _imageSelectorView.Dispose();
            IsViewClosed = true;
            if (_imageSelectorView.IsStatusResult && !string.IsNullOrEmpty(_imageSelectorView.ImageFilePath))
            {
                // Leading whitespace is trimmed. On cancel, or when the path is empty, the
                // caller's value is left unchanged.
                strFileImage = _imageSelectorView.ImageFilePath.TrimStart();
            }
        }

        /// <summary>
        /// Close the dialogue from outside.
        /// </summary>
        public void Close()
        {
            // Does nothing before the first Open call.
            if (_imageSelectorView == null) {
                return;
            }
            IsViewClosed = true;
            _imageSelectorView.Close();
        }

        #endregion

    
    }
}
