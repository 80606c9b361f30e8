/*
 * The command handlers of the ribbon generator window: every command of RibbonBarCommands and the
 * file and search commands of its toolbar, bound on the window when the handler is created. The
 * handlers work on the window's XML editor, its ribbon preview host and its view model.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using ICSharpCode.AvalonEdit.Document;
using Pribemex.EvmeLin.WPFTools.Common;
using Pribemex.EvmeLin.WPFTools.Common.Helper;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
    public class RibbonBarInputHandler
    {
        private const string XmlFilter = "XML File(*.xml)|*.xml|All Files(*.*)|*.*";
        private const string JsonFilter = "JSON File(*.json)|*.json|All Files(*.*)|*.*";
        private const string ImageFilter = "Image Files(*.bmp;*.png;*.jpg;*.gif;*.ico)|*.bmp;*.png;*.jpg;*.gif;*.ico|All Files(*.*)|*.*";
        private const string ImageAttribute = "Image";

        private readonly RibbonBarGeneratorView _view;

        public RibbonBarInputHandler(RibbonBarGeneratorView view)
        {
            _view = view;
            Bind(RibbonBarCommands.Refresh, Refresh, HasNoXmlError);
            Bind(RibbonBarCommands.XMLFormatting, (s, e) => _view.xmlEditor.Format(), HasNoXmlError);
            Bind(RibbonBarCommands.CopyXml, CopyXml, HasNoXmlError);
            Bind(RibbonBarCommands.AntiCopyXml, AntiCopyXml, (s, e) => e.CanExecute = Clipboard.ContainsText());
            Bind(RibbonBarCommands.SelectImage, SelectImage, null);
            Bind(RibbonBarCommands.Option, Option, null);
            Bind(RibbonBarCommands.Template, Template, null);
            Bind(RibbonBarCommands.ExportJson, ExportJson, HasNoXmlError);
            Bind(RibbonBarCommands.ImportJson, ImportJson, null);
            Bind(ApplicationCommands.New, New, null);
            Bind(ApplicationCommands.Open, Open, null);
            Bind(ApplicationCommands.Save, (s, e) => Save(false), null);
            Bind(ApplicationCommands.SaveAs, (s, e) => Save(true), null);
            Bind(ApplicationCommands.Find, (s, e) => _view.xmlEditor.Search(), null);
            _view.Closing += ViewClosing;
        }

        private RibbonBarGeneratorViewModel ViewModel
        {
            get { return (RibbonBarGeneratorViewModel)_view.DataContext; }
        }

        private void Bind(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            var binding = new CommandBinding(command, executed);
            if (canExecute != null) binding.CanExecute += canExecute;
            _view.CommandBindings.Add(binding);
        }

        private void HasNoXmlError(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !ViewModel.IsXmlError;
        }

        private void Refresh(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.RefreshRibbonBar();
        }

        /// <summary>Copies the configuration that the preview holds, as the ribbon exports it, for the IDE.</summary>
        private void CopyXml(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                Clipboard.SetText(_view.ribbonHost.ExprotToXmlString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(_view, ex.Message, RibbonBarLang.TitleWindow);
            }
        }

        /// <summary>Takes a configuration copied from the IDE into the editor.</summary>
        private void AntiCopyXml(object sender, ExecutedRoutedEventArgs e)
        {
            _view.xmlEditor.NewText(Clipboard.GetText());
        }

        /// <summary>
        /// Puts the chosen image file into the Image attribute value under the caret (replacing that
        /// value), or inserts it at the caret. Files under the image folder are given relative to it.
        /// </summary>
        private void SelectImage(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new OpenFileDialog
            {
                Title = RibbonBarLang.SelectImageOpenFile,
                Filter = ImageFilter,
                InitialDirectory = string.IsNullOrEmpty(ViewModel.XmlCurrentDirectory) ? ViewModel.CurrentDirectory : ViewModel.XmlCurrentDirectory
            };
            if (dialog.ShowDialog(_view) != true) return;
            string fileName = dialog.FileName;
            string folder = ViewModel.XmlCurrentDirectory;
            if (!string.IsNullOrEmpty(folder))
            {
                folder = folder.TrimEnd('\\') + "\\";
                if (fileName.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                {
                    fileName = fileName.Substring(folder.Length);
                }
            }
            ISegment segment = null;
            if (_view.xmlEditor.IsAttributeValue(ImageAttribute, ref segment))
            {
                _view.xmlEditor.textEditor.Document.Replace(segment, fileName);
            }
            else
            {
                _view.xmlEditor.Insert(fileName);
            }
        }

        private void Option(object sender, ExecutedRoutedEventArgs e)
        {
            var option = new RibbonBarGeneratorOption(ViewModel) { Owner = _view };
            option.ShowDialog();
        }

        private void Template(object sender, ExecutedRoutedEventArgs e)
        {
            var menu = _view.xmlEditor.GetMenuTeplate();
            if (menu == null) return;
            menu.PlacementTarget = _view.xmlEditor;
            menu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
            menu.IsOpen = true;
        }

        private void ExportJson(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new PBSaveFileDialog
            {
                Title = RibbonBarLang.ExportJSONTitle,
                Filter = JsonFilter,
                DefaultExt = ".json",
                Initiafile = "RibbonBar"
            };
            if (dialog.ShowDialog(_view) == true)
            {
                _view.ribbonHost.ExprotToJson(dialog.FileName.Trim(), (int)dialog.EncodingType);
            }
        }

        /// <summary>Loads a JSON configuration into the preview and puts the XML that the ribbon exports into the editor.</summary>
        private void ImportJson(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Title = RibbonBarLang.ImportJSONTitle, Filter = JsonFilter };
            if (dialog.ShowDialog(_view) != true) return;
            try
            {
                if (_view.ribbonHost.LoadRibbonBarFromJson(File.ReadAllText(dialog.FileName)) != 0)
                {
                    _view.xmlEditor.NewText(_view.ribbonHost.ExprotToXmlString());
                    _view.xmlEditor.Format();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(_view, ex.Message, RibbonBarLang.JSONOpenFile);
            }
        }

        private void New(object sender, ExecutedRoutedEventArgs e)
        {
            if (!AskToSave()) return;
            _view.xmlEditor.NewText(RibbonBarDemoRead.Load());
            ViewModel.Setting.FileName = null;
            ViewModel.Title = string.Format("{0} - {1}", RibbonBarLang.NewTitleWindow, RibbonBarLang.TitleWindow);
            ViewModel.IsEditor = false;
        }

        private void Open(object sender, ExecutedRoutedEventArgs e)
        {
            if (!AskToSave()) return;
            var dialog = new OpenFileDialog { Title = RibbonBarLang.XMLOpenFile, Filter = XmlFilter };
            if (dialog.ShowDialog(_view) != true) return;
            _view.xmlEditor.Load(dialog.FileName);
            SetFileName(dialog.FileName);
        }

        /// <summary>Saves to the current file, or asks for one (with its encoding) first; returns whether it was saved.</summary>
        private bool Save(bool saveAs)
        {
            string fileName = ViewModel.Setting.FileName;
            if (saveAs || string.IsNullOrEmpty(fileName))
            {
                var dialog = new PBSaveFileDialog
                {
                    Title = saveAs ? RibbonBarLang.SaveAsTitle : RibbonBarLang.SaveTitle,
                    Filter = XmlFilter,
                    DefaultExt = ".xml",
                    Initiafile = "RibbonBar",
                    FileName = fileName
                };
                if (dialog.ShowDialog(_view) != true) return false;
                fileName = dialog.FileName.Trim();
                _view.xmlEditor.Save(fileName, dialog.ConvertEncoding(dialog.EncodingType));
            }
            else
            {
                _view.xmlEditor.Save(fileName);
            }
            SetFileName(fileName);
            return true;
        }

        private void SetFileName(string fileName)
        {
            ViewModel.Setting.FileName = fileName;
            ViewModel.Title = string.Format("{0} - {1}", fileName, RibbonBarLang.TitleWindow);
            ViewModel.IsEditor = false;
            ViewModel.SaveSectionFile();
        }

        /// <summary>Offers to save unsaved changes; false when the user cancels.</summary>
        private bool AskToSave()
        {
            if (!ViewModel.IsEditor) return true;
            MessageBoxResult result = MessageBox.Show(_view, RibbonBarLang.SaveMessageBox, RibbonBarLang.TitleWindow,
                MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Cancel) return false;
            return result == MessageBoxResult.No || Save(false);
        }

        private void ViewClosing(object sender, CancelEventArgs e)
        {
            e.Cancel = !AskToSave();
        }
    }
}
