/*
 * Turns the user's checked selections in the assembly tree, meaning nodes whose StateImageIndex is
 * not 0, into a preview tree under a single PBL root node. Each checked class becomes an object
 * node, each checked method becomes a function node, and each checked property accessor becomes a
 * function node under its object. Every preview node gets a display string from the view model and
 * registers a callback through AddNotifyPB. That callback re-renders the text when its matching
 * PBElementEnum flag is raised, so the preview follows later option changes. ToPreTreeView calls
 * ClearNotifyPB before any new callbacks are registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.Common;
using Pribemex.EvmeLin.WinFormTools.Properties;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    /*
     * Converter ViewModel to a treeview
     */
    class ConverterPreTreeView
    {
        #region ToPreTreeView

        /// <summary>
        /// Returns null when there is nothing to preview: no assembly nodes, a first assembly with
        /// no children, or no checked assembly at all.
        /// </summary>
        public static List<TreeNode> ToPreTreeView(DotNetGeneratorViewModel viewModel)
        {
            viewModel.ClearNotifyPB();
            List<TreeNode> listViewModel = viewModel.AssemblyTreeView;

            if (viewModel.AssemblyTreeView == null || viewModel.AssemblyTreeView.Count == 0)
            {
                return null;
            }
            // Only the first assembly's children are tested here; a later assembly with no
            // children passes through and simply contributes nothing.
            if (viewModel.AssemblyTreeView[0].Nodes.Count == 0)
            {
                return null;
            }

            // Counts the checked assemblies; the walk below visits only these.
            var nFindCount = listViewModel.Count(
                  item => item.StateImageIndex != 0);

            if (nFindCount == 0)
            {
                return null;
            }

            List <TreeNode>listPreViewModel= new List<TreeNode>();

            // The returned list holds only this PBL root, and every object node goes under it.
            TreeNode pblView = GetPBL(viewModel);
            listPreViewModel.Add(pblView);

            foreach (TreeNode assemblyView in listViewModel)
            {
                if (assemblyView.StateImageIndex != 0)
                {
                    if (assemblyView.Nodes == null)
                    {
                        return null;
                    }
                    TreeNodeCollection spaceCollection = assemblyView.Nodes;
                    for (int i = 0; i < spaceCollection.Count; i++)
                    {
                        TreeNode spaceView = spaceCollection[i];
                        if (spaceView.StateImageIndex != 0)
                        {
                            TreeNodeCollection typeCollection = spaceView.Nodes;
                            for (int j = 0; j < typeCollection.Count; j++)
                            {
                                TreeNode classtView = typeCollection[j];

                                if (classtView.StateImageIndex != 0)
                                {
                                    // Class nodes carry their ClassModel in Tag, as set by
                                    // ConverterAssemblyTreeView.ToTypeTreeView.
                                    ClassModel typeModel = (ClassModel)classtView.Tag;
                                    string strSuffixClass = "";
                                    int nCount=0;
                                    // nCount counts existing objects under the PBL root whose Name
                                    // equals this class's Name, ignoring case. For example, one
                                    // match yields the suffix "1", which is passed to ToPBObjcet.
                                    if (pblView.Nodes.Count>0)
                                    {
                                        foreach (TreeNode item in pblView.Nodes)
                                        {
                                            // Every child of the PBL root is created by
                                            // GetObjectView, so its Tag is always a PBObjectModel.
                                            PBObjectModel checkmodel = (PBObjectModel) item.Tag;
                                            if (checkmodel.Name.ToLower()==typeModel.Name.ToLower())
                                            {
                                                nCount++;
                                            }
                                        }
                                        if (nCount>0)
                                        {
                                            strSuffixClass = nCount.ToString();
                                        }
                                    }
                                    TreeNode objectView = GetObjectView(viewModel,typeModel, strSuffixClass);
                                    // A clashing object is attached only when IsDistingObject is
                                    // set. Otherwise it is still built, its callback is registered
                                    // and its members are added to it, but the node never enters
                                    // the tree.
                                    if (nCount>0)
                                    {
                                        if (viewModel.IsDistingObject)
                                        {
                                            pblView.Nodes.Add(objectView);
                                        }
                                    }
                                    else
                                    {
                                        pblView.Nodes.Add(objectView);
                                    }
                                    TreeNodeCollection memberCollection = classtView.Nodes;

                                    for (int n = 0; n < memberCollection.Count; n++)
                                    {
                                        TreeNode itemMember = memberCollection[n];
                                        if (itemMember.StateImageIndex != 0)
                                        {

                                            object obj = itemMember.Tag;

                                            // Methods go straight under the object. A property
                                            // contributes its checked get/set child nodes instead
                                            // of a node of its own. Event members match neither
                                            // branch and are not previewed.
                                            if (obj is MethodModel)
                                            {
                                                GetFunctionView(viewModel,itemMember,objectView);
                                            }
                                            else if (obj is PropertyModel)
                                            {
                                                TreeNodeCollection methodCollection = itemMember.Nodes;
                                                for (int m = 0; m < methodCollection.Count; m++)
                                                {
                                                    TreeNode itemMethod = methodCollection[m];

                                                    if (itemMethod.StateImageIndex != 0)
                                                    {
                                                        TreeNode functionView = GetPropertyModel(viewModel,itemMethod);
                                                        objectView.Nodes.Add(functionView);
                                                    }

                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
            return listPreViewModel;
        }

        /// <summary>
        /// Builds a function node for one property accessor. Unlike GetFunctionView, it adds no
        /// name suffix, and the caller attaches the node.
        /// </summary>
        private static TreeNode GetPropertyModel(DotNetGeneratorViewModel viewModel,TreeNode itemMethod )
        {
            MethodModel method = (MethodModel)itemMethod.Tag;
            PBFunctionModel functionModel = method.ToPBMethod();

            string strDispaly = functionModel.GetDispaly(viewModel);
            TreeNode functionView = new TreeNode
            {
                Tag = functionModel,
                Text = strDispaly,
                ToolTipText = strDispaly,
                SelectedImageIndex = 2,                
                ImageIndex = 2,
            };
            
            // Refreshes the text only when the changed flag matches this accessor's kind:
            // PropertyGet for a getter, PropertySet for a setter.
            viewModel.AddNotifyPB((value, model) =>
                {
                    PropertyEnum propertyEnum = method.GetPropertyEnum();
                    if (propertyEnum == PropertyEnum.Get)
                    {
                        if (value.HasFlag(PBElementEnum.PropertyGet))
                        {
                            string dispaly = functionModel.GetDispaly(viewModel);
                            functionView.Text = dispaly;
                            functionView.ToolTipText = dispaly;
                        }
                    }
                    else if (propertyEnum == PropertyEnum.Set)
                    {
                        if (value.HasFlag(PBElementEnum.PropertySet))
                        {
                            string dispaly = functionModel.GetDispaly(viewModel);
                            functionView.Text = dispaly;
                            functionView.ToolTipText = dispaly;
                        }
                    }

                });
                return functionView;


        }
        /// <summary>
        /// Builds the object node and its refresh callback for the Object flag; whether the node
        /// enters the tree is left to the caller.
        /// </summary>
        private static TreeNode GetObjectView(DotNetGeneratorViewModel viewModel,ClassModel typeModel,string strSuffixClass )
        {
            PBObjectModel objectModel = typeModel.ToPBObjcet(strSuffixClass);
            string strDispaly = objectModel.GetDispaly(viewModel);
            TreeNode objectView = new TreeNode
            {
                Tag = objectModel,
                Text = strDispaly,
                ToolTipText = strDispaly,                
                SelectedImageIndex = 1,                
                ImageIndex = 1,
            };

            viewModel.AddNotifyPB((value, model) =>
            {
                if (value.HasFlag(PBElementEnum.Object))
                {
                    string dispaly = objectModel.GetDispaly(viewModel);
                    objectView.Text = dispaly;
                    objectView.ToolTipText = dispaly;
                }

            });
            return objectView;
        }

        /// <summary>
        /// Adds a function node under parent, with a suffix equal to the number of siblings that
        /// IsEquals reports as equal; two such siblings give the suffix "2". Accessor nodes from
        /// GetPropertyModel also carry a PBFunctionModel, so they count as siblings too.
        /// </summary>
        private static void GetFunctionView(DotNetGeneratorViewModel viewModel, TreeNode itemMember,TreeNode parent)
        {

            string strSuffixMethod = "";
            int nCount = 0;


            MethodModel method = (MethodModel)itemMember.Tag;
            PBFunctionModel functionModel = method.ToPBMethod();

            if (parent.Nodes.Count > 0)
            {
                foreach (TreeNode item in parent.Nodes)
                {
                    PBFunctionModel checkmodel = (PBFunctionModel)item.Tag;
                    if (checkmodel.IsEquals(functionModel))
                    {
                        nCount++;
                    }

                }
                if (nCount > 0)
                {
                    strSuffixMethod = nCount.ToString();
                }
            }
            
            // The suffix is set on the model before the display is rendered, and the callback
            // re-renders from that same model.
            functionModel.Lastfix = strSuffixMethod;
            string strDispaly = functionModel.GetDispaly(viewModel);
            TreeNode functionView = new TreeNode
            {
                Tag = functionModel,
                Text = strDispaly,
                ToolTipText = strDispaly,                
                SelectedImageIndex = 2,                
                ImageIndex = 2
            };


            viewModel.AddNotifyPB((value, model) =>
            {
                if (value.HasFlag(PBElementEnum.Function))
                {
                    string dispaly = functionModel.GetDispaly(viewModel);
                    functionView.Text = dispaly;
                    functionView.ToolTipText = dispaly;
                }

            });


            parent.Nodes.Add(functionView);


        }
        /// <summary>
        /// Builds the expanded PBL root node. Its callback reads SelectPBLFile from the model
        /// argument it receives rather than from the captured viewModel.
        /// </summary>
        private static  TreeNode GetPBL(DotNetGeneratorViewModel viewModel)
        {
            string strDispaly = ToPBLDispaly(viewModel.SelectPBLFile);
            TreeNode pblView = new TreeNode()
            {
                Text = strDispaly,
                ToolTipText = strDispaly,                
                SelectedImageIndex = 0,                
                ImageIndex = 0
            };
            pblView.Expand();
            viewModel.AddNotifyPB((value, model) =>
                {
                    if (value.HasFlag(PBElementEnum.PBL))
                    {
                        string dispaly = ToPBLDispaly(model.SelectPBLFile);
                        pblView.Text = dispaly;
                        pblView.ToolTipText = dispaly;
                    }
                });
            return pblView;
        }

        /// <summary>
        /// Formats a path as "name(directory)"; for example, "C:\lib\a.pbl" gives "a.pbl(C:\lib)".
        /// A null path gives "()", because both Path calls return null.
        /// </summary>
        public static string ToPBLDispaly(string strPath)
        {
            string strFileName = System.IO.Path.GetFileName(strPath);
            string strFilePath = System.IO.Path.GetDirectoryName(strPath);

            string strDispaly = strFileName + "(" + strFilePath + ")";
            return strDispaly;
        }
        #endregion

    }
}
