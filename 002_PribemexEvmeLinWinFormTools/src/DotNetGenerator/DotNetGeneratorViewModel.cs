/*
 * Holds the generator window's state and connects setting changes to preview rebuilds. Every
 * prefix and option property reads and writes the shared DotNetSettings store, so its values are
 * kept beyond this instance. A prefix change calls OnNotifyPB, which clears the preview tree, lets
 * registered handlers rebuild PreTreeView, and re-adds the nodes. Setting FileName loads the
 * assembly through AssemblyContext and builds the member tree and the error tree. It then reports
 * the outcome through the OnSrcDllError and OnAssemblyTreeNode callbacks. Choosing a target file
 * cascades through PBDirectory to the library list and then to the selected library.
 */
using System;
using Pribemex.EvmeLin.WinFormTools.Common.MVVM;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.ContextAssemblies;
using Pribemex.EvmeLin.WinFormTools.Common.Control;
using Pribemex.EvmeLin.WinFormTools.Common.User;
using System.Text.RegularExpressions;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    public class DotNetGeneratorViewModel : NotifyPropertyChanged
    {
        #region variable
        /// <summary>
        /// Invoked at the end of every load attempt, after the assembly trees have been rebuilt or
        /// reset to null.
        /// </summary>
        public Action OnAssemblyTreeNode { get; set; }

        /// <summary>
        /// Called when IsDistingObject changes, so the whole preview is rebuilt rather than the
        /// nodes of a single element kind.
        /// </summary>
        public Action OnRefushPreTreeView { get; set; }

        /// <summary>
        /// Receives the load error text, or null when the load succeeds or the file name is empty.
        /// </summary>
        public Action<string> OnSrcDllError { get; set; }

        //更新当前选择的文件
        private event NotifyEventHandler _notifyPB;
        /// <summary>
        /// Subtracting the combined delegate from itself removes every handler in its invocation
        /// list, so the loop ends once the event is null.
        /// </summary>
        public void ClearNotifyPB()
        {
            while (_notifyPB != null)
                _notifyPB -= _notifyPB;
        }

        public void OnNotifyPB(PBElementEnum value, DotNetGeneratorViewModel model)
        {
            // Does nothing when no handler is registered or no preview exists, because the tree
            // view is reached through the first preview node.
            if (_notifyPB == null || PreTreeView == null || PreTreeView.Count <= 0)
                return;

            // The tree is taken from the first node's owner, so that node must currently belong to
            // a TreeView.
            var tree = PreTreeView[0].TreeView;
            // The top visible node is saved so the scroll position can be restored after the
            // rebuild.
            var visibleNode = tree.TopNode;

            // Clearing first detaches the current nodes, because a TreeNode cannot be added while
            // it still belongs to a tree.
            tree.Nodes.Clear();

            //清掉了之后重新生成的子项
            _notifyPB(value, model);
            // BeginUpdate and EndUpdate batch the additions so the tree redraws once rather than
            // after each node.
            tree.BeginUpdate();
            foreach (TreeNode aa in PreTreeView)
            {
                tree.Nodes.Add(aa);
            }
            tree.EndUpdate();

            // The saved node is restored only if one was visible; if the handlers created new node
            // objects, the saved node may no longer belong to the tree.
            if (visibleNode != null)
                tree.TopNode = visibleNode;
        }

        public void AddNotifyPB(NotifyEventHandler notifyEvent)
        {
            _notifyPB += notifyEvent;
        }

        public void RemoveNotifyPB(NotifyEventHandler notifyEvent)
        {
            _notifyPB -= notifyEvent;
        }
        #endregion

        #region PBL
        private string _selectPBLFile;

        public string SelectPBLFile
        {
            get
            {
                return _selectPBLFile;
            }
            set
            {
                // Assigning the same path again is ignored, so no redundant preview rebuild
                // occurs.
                if (_selectPBLFile != value)
                {
                    _selectPBLFile = value;
                    OnPropertyChanged("SelectPBLFile");
                    // Refreshes only the part of the preview that depends on the selected library.
                    OnNotifyPB(PBElementEnum.PBL, this);
                }
            }
        }
        #endregion

        #region  .NET Class Declarations

        /// <summary>
        /// Writes through to DotNetSettings without raising a change notification or a preview
        /// refresh.
        /// </summary>
        public int TargetNetType
        {
            get
            {
                return DotNetSettings.TargetNetType;
            }
            set
            {
                if (DotNetSettings.TargetNetType != value)
                {
                    DotNetSettings.TargetNetType = value;
                }
            }
        }

        public string PrefixClass
        {
            get
            {
                return DotNetSettings.PrefixClass;
            }
            set
            {
                if (DotNetSettings.PrefixClass != value)
                {
                    DotNetSettings.PrefixClass = value;
                    OnPropertyChanged("PrefixClass");
                    // Each prefix setter refreshes only the element kind it affects; here that is
                    // the object declarations.
                    OnNotifyPB(PBElementEnum.Object, this);
                }
            }
        }

        public string PrefixFunction
        {
            get
            {
                return DotNetSettings.PrefixFunction;
            }
            set
            {
                if (DotNetSettings.PrefixFunction != value)
                {
                    DotNetSettings.PrefixFunction = value;
                    OnPropertyChanged("PrefixFunction");
                    // Plain functions use PrefixFunction when their declarations are rendered.
                    OnNotifyPB(PBElementEnum.Function, this);
                }
            }
        }

        public string PrefixGetFunction
        {
            get
            {
                return DotNetSettings.PrefixGetFunction;
            }
            set
            {
                if (DotNetSettings.PrefixGetFunction != value)
                {
                    DotNetSettings.PrefixGetFunction = value;
                    OnPropertyChanged("PrefixGetFunction");
                    // Property getters use PrefixGetFunction.
                    OnNotifyPB(PBElementEnum.PropertyGet, this);
                }
            }
        }

        public string PrefixSetFunction
        {
            get
            {
                return DotNetSettings.PrefixSetFunction;
            }
            set
            {
                // Property setters use PrefixSetFunction when their declarations are rendered.
                if ((DotNetSettings.PrefixSetFunction != value) && DotNetSettings.PrefixSetFunction != value)
                {
                    DotNetSettings.PrefixSetFunction = value;
                    OnPropertyChanged("PrefixSetFunction");
                    OnNotifyPB(PBElementEnum.PropertySet, this);
                }
            }
        }

        /// <summary>
        /// 区分对象
        /// </summary>
        public bool IsDistingObject
        {
            get
            {
                return DotNetSettings.IsDistingObject;
            }
            set
            {
                if (DotNetSettings.IsDistingObject != value)
                {
                    DotNetSettings.IsDistingObject = value;
                    // This calls OnRefushPreTreeView before the change notification, so
                    // OnRefushPreTreeView must be assigned before the option is toggled.
                    OnRefushPreTreeView();
                    OnPropertyChanged("IsDistingObject");
                }
            }
        }

        public bool IsArgumentPrefix
        {
            get
            {
                return DotNetSettings.IsArgumentPrefix;
            }
            set
            {
                if (DotNetSettings.IsArgumentPrefix != value)
                {
                    DotNetSettings.IsArgumentPrefix = value;
                    OnPropertyChanged("IsArgumentPrefix");
                    // The flags are combined with a bitwise OR, so one rebuild covers objects,
                    // functions and property setters, which are the kinds whose argument lists are
                    // rendered.
                    OnNotifyPB(PBElementEnum.Object | PBElementEnum.Function | PBElementEnum.PropertySet, this);
                }
            }
        }
        #endregion

        #region  PowerScript Class Declarations

        public bool IsPackAgeObject
        {
            get
            {
                return DotNetSettings.IsPackAgeObject;
            }
            set
            {
                if (DotNetSettings.IsPackAgeObject != value)
                {
                    DotNetSettings.IsPackAgeObject = value;
                    // Turning the option off also turns IsTryCatch off, so IsTryCatch is never
                    // left on without it. Turning it on leaves IsTryCatch unchanged.
                    if (!value)
                    {
                        IsTryCatch = value;
                    }
                    OnPropertyChanged("IsPackAgeObject");
                }
            }
        }

        public bool IsTryCatch
        {
            get
            {
                return DotNetSettings.IsTryCatch;
            }
            set
            {
                if (DotNetSettings.IsTryCatch != value)
                {
                    DotNetSettings.IsTryCatch = value;
                    OnPropertyChanged("IsTryCatch");
                }
            }
        }

        #endregion

        private List<TreeNode> _assemblyTreeView;

        public List<TreeNode> AssemblyTreeView
        {
            get
            {
                return _assemblyTreeView;
            }
            set
            {
                // Only the reference is compared and no notification is raised; the view learns of
                // a change through OnAssemblyTreeNode.
                if (_assemblyTreeView != value)
                {
                    _assemblyTreeView = value;
                }
            }
        }

        private List<TreeNode> _preTreeView;

        public List<TreeNode> PreTreeView
        {
            get
            {
                return _preTreeView;
            }
            set
            {
                if (_preTreeView != value)
                {
                    _preTreeView = value;
                    OnPropertyChanged("PreTreeView");
                }
            }
        }

        /// <summary>
        /// Returns false when the preview is null or empty, and true otherwise.
        /// </summary>
        public bool IsExistePreTreeView
        {
            get
            {
                if (PreTreeView == null)
                    return false;
                if (PreTreeView.Count < 1)
                    return false;
                return true;
            }
        }

        private string _title;

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        private bool _isMessageShow = false;

        public bool IsMessageShow
        {
            get
            {
                return _isMessageShow;
            }
            set
            {
                if (_isMessageShow != value)
                {
                    _isMessageShow = value;
                    OnPropertyChanged("IsMessageShow");
                }
            }
        }


        /// <summary>
        /// Holds the nodes for members that could not be imported; when the list is non-empty after
        /// a load, IsMessageShow is set.
        /// </summary>
        public List<TreeNode> AssemblyErrorTreeView
        {
            get;
            set;
        }

        /// <summary>
        /// .NET Class Libraries Files (*.dll)
        /// </summary>
        public IAssemblyContext AssemblyContext
        {
            get;
            set;
        }

        private string _fileNames = "";

        /// <summary>
        /// The setter has no equality check, so assigning the same path reloads the assembly. The
        /// load runs before the change notification.
        /// </summary>
        public string FileName
        {
            get => _fileNames;
            set
            {
                _fileNames = value;
                LoadDotNetDll(value);
                OnPropertyChanged("FileName");
            }
        }

        public Dictionary<string, string[]> PBDirectory
        {
            get;
            set;
        }

        private string[] _pblFileNames;

        public string[] PBLFileNames
        {
            get
            {
                return _pblFileNames;
            }
            set
            {
                if (_pblFileNames != value)
                {
                    _pblFileNames = value;
                    OnPropertyChanged("PBLFileNames");
                    // When PBTFileNames is not null and the new list has entries, the first library
                    // in the new list becomes the selection, which triggers a PBL preview refresh.
                    if (this.PBTFileNames != null && this.PBLFileNames != null && this.PBLFileNames.Length > 0)
                    {
                        SelectPBLFile = this.PBLFileNames[0];
                    }
                }
            }
        }

        private string _defaultPBTPath;

        /// <summary>
        /// 默认打开指定的pbt路径
        /// </summary>
        public string DefaultPBTPath
        {
            get
            {
                return _defaultPBTPath;
            }
            set
            {
                // Read only when PBTFileNames is assigned, so it must be set before that list.
                _defaultPBTPath = value;
            }
        }

        private string[] _pbtFileNames;

        public string[] PBTFileNames
        {
            get
            {
                return _pbtFileNames;
            }
            set
            {
                if (_pbtFileNames != value)
                {
                    _pbtFileNames = value;
                    OnPropertyChanged("PBTFileNames");
                    // Assigning a non-null list selects DefaultPBTPath, which starts the cascade
                    // from target to libraries to the selected library.
                    if (this.PBTFileNames != null)
                    {
                        SelectPBTFile = DefaultPBTPath;
                    }
                }
            }
        }

        private string _selectPBTFile;

        public string SelectPBTFile
        {
            get
            {
                return _selectPBTFile;
            }
            set
            {
                if (_selectPBTFile != value)
                {
                    _selectPBTFile = value;
                    OnPropertyChanged("SelectPBTFile");

                    // A non-null path must be a key of PBDirectory, because the dictionary indexer
                    // throws on a missing key. Its array becomes PBLFileNames.
                    if (value != null)
                    {
                        PBLFileNames = PBDirectory[value];
                    }
                }
            }
        }

        private bool _isErrorHidden = true;

        public bool IsErrorHidden
        {
            get
            {
                return _isErrorHidden;
            }
            set
            {
                if (_isErrorHidden != value)
                {
                    _isErrorHidden = value;
                    OnPropertyChanged("IsErrorHidden");
                }
            }
        }

        private string _error;

        public string Error
        {
            get
            {
                return _error;
            }
            set
            {
                if (_error != value)
                {
                    _error = value;
                    OnPropertyChanged("Error");
                }
            }
        }

        private bool _isImport = true;

        public bool IsImport
        {
            get
            {
                return _isImport;
            }
            set
            {
                if (_isImport != value)
                {
                    _isImport = value;
                    OnPropertyChanged("IsImport");
                }
            }
        }

        private bool _isAdvanced = false;

        public bool IsAdvanced
        {
            get
            {
                return _isAdvanced;
            }
            set
            {
                if (_isAdvanced != value)
                {
                    _isAdvanced = value;
                    OnPropertyChanged("IsAdvanced");
                }
            }
        }

        private bool _isSelect = true;

        public bool IsSelect
        {
            get
            {
                return _isSelect;
            }
            set
            {
                if (_isSelect != value)
                {
                    _isSelect = value;
                    OnPropertyChanged("IsSelect");
                }
            }
        }

        public DotNetGeneratorViewModel()
        {
            // The context stays null until the caller assigns it, and it must be assigned before a
            // .dll path is loaded.
            this.AssemblyContext = null;
        }

        private void LoadDotNetDll(string strFileName)
        {
            // All three trees and the message flag are reset first, so a failed or empty load
            // never leaves the previous assembly's data visible.
            AssemblyTreeView = null;
            PreTreeView = null;
            AssemblyErrorTreeView = null;
            string strError = null;
            this.IsMessageShow = false;

            // An empty name skips loading entirely, and the callbacks still run with a null error.
            if (!string.IsNullOrEmpty(strFileName))
            {
                try
                {
                    // The extension is compared after trimming and converting to upper case, so
                    // "Lib.Dll" and "lib.DLL " are both accepted.
                    string strExtion = Path.GetExtension(strFileName).Trim().ToUpper();
                    if (strExtion == ".DLL")
                    {
                        string filePath = strFileName;
                        // Paths that contain an apostrophe or a tilde anywhere are rejected before
                        // anything is loaded; for example, "C:\my~lib\a.dll" produces
                        // LalErrorCharacters.
                        if (Regex.IsMatch(filePath, "^.*['~].*$"))
                        {
                            strError = DotNetGeneratorLang.LalErrorCharacters;
                        }
                        else
                        {
                            // A return value of 1 means success, -19 and -20 map to the two .NET
                            // Core messages, and any other value takes its text from the context.
                            int ret = AssemblyContext.LoadFrom(strFileName);
                            if (ret == 1)
                            {
                                AssemblyModel assemblyModel = new AssemblyModel();
                                bool isOK = AssemblyContext.GetAssemblyInfo(ref assemblyModel);
                                if (isOK)
                                {
                                    IList<AssemblyModel> list = new List<AssemblyModel>();
                                    list.Add(assemblyModel);
                                    // The path recorded on the model is the current FileName
                                    // value. The setter assigned it before it called this method.
                                    assemblyModel.FilePath = FileName;
                                    AssemblyTreeView = ConverterAssemblyTreeView.ToAssemblyTreeView(list);
                                    // Both trees are built from the same one-element list, one for
                                    // the member tree and one for the failed items.
                                    AssemblyErrorTreeView = ConverterAssemblyTreeView.ToErrorTreeView(list);
                                    if (AssemblyErrorTreeView.Count > 0)
                                    {
                                        this.IsMessageShow = true;
                                    }
                                }
                                else
                                {
                                    strError = AssemblyContext.GetErrorMessage();
                                }
                            }
                            else if (ret == -19)
                            {
                                strError = DotNetGeneratorLang.LalErrorLoadNetCoreRuntime;
                            }
                            else if (ret == -20)
                            {
                                strError = DotNetGeneratorLang.LalErrorLoadNetCore;
                            }
                            else
                            {
                                strError = AssemblyContext.GetErrorMessage();
                            }
                        }
                    }
                    else
                    {
                        strError = DotNetGeneratorLang.LalErrorImportDLL;
                    }
                }
                catch (Exception exp)
                {
                    // Every exception inside the load, including a null AssemblyContext, becomes
                    // the error text rather than propagating.
                    strError = exp.Message;
                }
            }
            // These always run, even after an error, so both callbacks must be assigned before
            // FileName is set.
            OnSrcDllError(strError);
            OnAssemblyTreeNode();
        }
    }
}
