/*
 * Backs a settings dialog for the ribbon bar generator. The constructor copies the current
 * settings from the main view model into this object's own fields, so the dialog edits a private
 * copy. Only OKExecute writes them back: it refreshes or starts auto-refresh as needed, calls
 * SaveSection and closes the window passed as the command parameter. OKCanExecute disables OK
 * while any TextBox in that window has a validation error, and NumberRuleValidation supplies one
 * such rule that limits a value to 100 through 10000.
 */
using System.Windows;
using System;
using System.Windows.Input;
using System.Windows.Forms;

using Pribemex.EvmeLin.WPFTools.Common.MVVM;
using Pribemex.EvmeLin.WPFTools.Common.Helper;
using System.Windows.Controls;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
    public class RibbonBarGeneratorOptionViewModel : NotifyPropertyChanged
    {

        /// <summary>
        /// The main view model that OKExecute writes back into. Because it is a public field,
        /// outside code can replace it.
        /// </summary>
        public RibbonBarGeneratorViewModel _ribbonBarGeneratorViewModel = null;

        private bool _showLinenumbers = false;

        private bool _wordwrap = false;

        private bool _isDynamicrefresh = false;

        private string _xmlCurrentDirectory = null;

        private bool _isTopLayout = false;

        private uint _dynamicInterval = 0;

        public RibbonBarGeneratorOptionViewModel(RibbonBarGeneratorViewModel ribbonBarGeneratorViewModel)
        {
            _ribbonBarGeneratorViewModel = ribbonBarGeneratorViewModel;
            _showLinenumbers = ribbonBarGeneratorViewModel.Setting.ShowLineNumbers;
            _wordwrap = ribbonBarGeneratorViewModel.Setting.WordWrap;
            _isDynamicrefresh = ribbonBarGeneratorViewModel.IsDynamicrefresh;
            _xmlCurrentDirectory = ribbonBarGeneratorViewModel.XmlCurrentDirectory;
            _isTopLayout = ribbonBarGeneratorViewModel.IsTopLayout;
            _dynamicInterval = ribbonBarGeneratorViewModel.DynamicInterval;

        }

        public bool ShowLineNumbers
        {
            get
            {
                return _showLinenumbers;
            }
            set
            {
                if (value != _showLinenumbers)
                {
                    _showLinenumbers = value;
                    this.OnPropertyChanged("ShowLineNumbers");
                }
            }
        }

        public bool WordWrap
        {
            get
            {
                return _wordwrap;
            }
            set
            {
                if (value != _wordwrap)
                {
                    _wordwrap = value;
                    this.OnPropertyChanged("WordWrap");
                }
            }
        }

        public bool IsDynamicrefresh
        {
            get
            {
                return _isDynamicrefresh;
            }
            set
            {
                if (value != _isDynamicrefresh)
                {
                    _isDynamicrefresh = value;
                    this.OnPropertyChanged("IsDynamicrefresh");
                }
            }
        }

        public string XmlCurrentDirectory
        {
            get
            {
                return _xmlCurrentDirectory;
            }
            set
            {
                if (value != _xmlCurrentDirectory)
                {
                    _xmlCurrentDirectory = value;
                    this.OnPropertyChanged("XmlCurrentDirectory");
                }
            }
        }

        public bool IsTopLayout
        {
            get
            {
                return _isTopLayout;
            }
            set
            {
                if (value != _isTopLayout)
                {
                    _isTopLayout = value;
                    this.OnPropertyChanged("IsTopLayout");
                }
            }
        }

        public uint DynamicInterval
        {
            get
            {
                return _dynamicInterval;
            }
            set
            {
                if (value != _dynamicInterval)
                {
                    _dynamicInterval = value;
                    this.OnPropertyChanged("DynamicInterval");
                }
            }
        }

        #region OKCommand
        /// <summary>
        /// Each read of OKCommand builds a new RelayCommand around OKExecute and OKCanExecute;
        /// nothing is cached.
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                return new RelayCommand(this.OKExecute, this.OKCanExecute);
            }
        }
        public void OKExecute(object contorl)
        {
            // Any parameter other than the option window makes OK do nothing.
            if (!(contorl is RibbonBarGeneratorOption))
                return;
            var Rbgo = contorl as RibbonBarGeneratorOption;
            // A changed directory is written back and RefreshLoad runs at once, before the
            // remaining settings are copied below, so RefreshLoad still sees their old values.
            if (_ribbonBarGeneratorViewModel.XmlCurrentDirectory != this.XmlCurrentDirectory)
            {
                _ribbonBarGeneratorViewModel.XmlCurrentDirectory = this.XmlCurrentDirectory;
                _ribbonBarGeneratorViewModel.RibbonBarHost.RefreshLoad();
            }
            else
            {
                // This branch runs only when the directory is unchanged, auto-refresh was off and
                // the dialog turns it on. For example, false to true starts AutoRefreshRibbonBar,
                // while true to false does not. If the directory changed as well,
                // AutoRefreshRibbonBar is not called here.
                if (_ribbonBarGeneratorViewModel.IsDynamicrefresh == false && _ribbonBarGeneratorViewModel.IsDynamicrefresh != this.IsDynamicrefresh)
                {
                    _ribbonBarGeneratorViewModel.IsDynamicrefresh = this.IsDynamicrefresh;
                    _ribbonBarGeneratorViewModel.AutoRefreshRibbonBar();
                }
            }

            // All settings are copied back unconditionally, so values already set in the branches
            // above are simply assigned again.
            _ribbonBarGeneratorViewModel.IsDynamicrefresh = this.IsDynamicrefresh;
            _ribbonBarGeneratorViewModel.Setting.ShowLineNumbers = this.ShowLineNumbers;
            _ribbonBarGeneratorViewModel.Setting.WordWrap = this.WordWrap;
            _ribbonBarGeneratorViewModel.IsTopLayout = this.IsTopLayout;
            _ribbonBarGeneratorViewModel.DynamicInterval = this.DynamicInterval;

            // SaveSection runs after every value has been copied, and then the dialog closes.
            _ribbonBarGeneratorViewModel.SaveSection();

            Rbgo.Close();
        }

        public bool OKCanExecute(object contorl)
        {
            // When the parameter is not the option window, OK stays enabled.
            if (!(contorl is RibbonBarGeneratorOption))
                return true;
            var Rbgo = contorl as RibbonBarGeneratorOption;
            // The out list is filled from TextBox validation errors, and a single message, such as
            // one from NumberRuleValidation, disables OK.
            Common.Helper.ControlErrorHelper.FormHasErrors(out System.Collections.Generic.List<string> strList, Rbgo);
            return !(strList.Count > 0);
        }

        #endregion

        #region OpenFolderCommand
        public ICommand OpenFolderCommand
        {
            get
            {
                return new RelayCommand(this.OpenFolderExecute);
            }
        }

        public void OpenFolderExecute(object obj)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            // Cancelling the folder dialog leaves XmlCurrentDirectory unchanged. The main view
            // model sees a chosen path only after OKExecute.
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;
            this.XmlCurrentDirectory = folderBrowserDialog.SelectedPath;
        }
        #endregion
    }

    #region NumberRuleValidation

    public class NumberRuleValidation : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(Object value, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                // Convert.ToUInt32 parses a string: "" or "abc" throws FormatException, "-5"
                // throws OverflowException, and null yields 0.
                uint interval = Convert.ToUInt32(value);
                // The bounds are inclusive: 100 and 10000 pass, while 99 and 10001 fail. A null
                // input, converted to 0, fails here too.
                if (interval < 100 || interval > 10000)
                {
                    return new ValidationResult(false, "Value range(100 to 10000)");
                }
            }
            catch (System.FormatException)
            {
                return new ValidationResult(false, "Numberical type");
            }
            catch (System.OverflowException)
            {
                // Negative or too-large input lands here, so it gets the same range message as an
                // in-type value that is out of bounds.
                return new ValidationResult(false, "Value range(100 to 10000)");
            }
            return ValidationResult.ValidResult;
        }

    #endregion
    }
}
