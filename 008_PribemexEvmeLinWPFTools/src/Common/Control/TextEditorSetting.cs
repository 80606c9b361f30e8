/*
 * Holds the bindable state of a text editor: its AvalonEdit options and document, word-wrap and
 * line-number switches, a file name, an indentation strategy and three integer position values.
 * Each setter stores the value and raises PropertyChanged with the property's name only when the
 * value differs, so bound views refresh once per real change. The base class starts with fresh
 * options and an empty document. XmlEditorSetting extends it by turning on current-line
 * highlighting and installing an XML indentation strategy in its constructor.
 */
using System.Windows.Controls;

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Indentation;
using ICSharpCode.AvalonEdit.Indentation.CSharp;
using Pribemex.EvmeLin.WPFTools.Common.MVVM;
namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class TextEditorSetting : NotifyPropertyChanged
    {
        #region Fields

        private TextEditorOptions _options;

        private bool _Wordwrap;
        private bool _showLinenumbers;

        private TextDocument _document;

        private string _fileName;

        private IIndentationStrategy _indentationStrategy;
        private int _line;

        private int _column;
        private int _char;

        #endregion

        #region Constructor
        /// <summary>
        /// Options and Document start as new instances, so bindings never see them null at first.
        /// IndentationStrategy and FileName stay null, and Line, Column and Char stay 0, until they
        /// are assigned.
        /// </summary>
        public TextEditorSetting()
        {
            _options = new TextEditorOptions();
            _document = new TextDocument();
        } 
        #endregion

        #region Properties

        public TextEditorOptions Options
        {
            get
            {
                return _options;
            }
            set
            {
                // Replacing Options swaps the whole object, so settings made on the old instance
                // do not carry over to the new one. The changes XmlEditorSetting's constructor
                // makes are one example.
                if (value != _options)
                {
                    _options = value;
                    this.OnPropertyChanged("Options");
                }
            }
        }

        public bool WordWrap
        {
            get
            {
                return _Wordwrap;
            }
            set
            {
                if (value != _Wordwrap)
                {
                    _Wordwrap = value;
                    this.OnPropertyChanged("WordWrap");
                }
            }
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

        public TextDocument Document
        {
            get { return _document; }
            set
            {
                // Assigning the same TextDocument instance again raises no notification, and edits
                // made inside the document are not signalled through this property.
                if (_document != value)
                {
                    _document = value;
                    this.OnPropertyChanged("Document");
                }
            }
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (value != _fileName)
                {
                    _fileName = value;
                    this.OnPropertyChanged("FileName");
                }
            }
        }

        public IIndentationStrategy IndentationStrategy
        {
            get { return _indentationStrategy; }
            set
            {
                if (value != _indentationStrategy)
                {
                    _indentationStrategy = value;
                    this.OnPropertyChanged("IndentationStrategy");
                }
            }
        }

        public int Line
        {
            get { return _line; }
            set
            {
                // Line, Column and Char are only stored and announced here; nothing in this class
                // computes them from Document.
                if (value != _line)
                {
                    _line = value;
                    this.OnPropertyChanged("Line");
                }
            }
        }

        public int Column
        {
            get { return _column; }
            set
            {
                if (value != _column)
                {
                    _column = value;
                    this.OnPropertyChanged("Column");
                }
            }
        }

        public int Char
        {
            get { return _char; }
            set
            {
                if (value != _char)
                {
                    _char = value;
                    this.OnPropertyChanged("Char");
                }
            }
        }

        #endregion
    }
    #region XmlEditorSetting

    public class XmlEditorSetting : TextEditorSetting
    {
        public XmlEditorSetting()
            : base()
        {
            // HighlightCurrentLine is set on the existing Options object rather than by replacing
            // it, so this change raises no PropertyChanged from this class.
            this.Options.HighlightCurrentLine = true;
            this.IndentationStrategy = new XmlIndentationStrategy();
        }
    }

    #endregion
}
