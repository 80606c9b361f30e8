/*
 * Builds WinForms TreeNode hierarchies from AssemblyModel lists, laid out as assembly, then
 * namespace, then class, then member, with classes grouped by namespace. ToAssemblyTreeView keeps
 * only the items that pass the ClassCheck, MethodCheck, PropertyCheck and EventCheck validators.
 * ToErrorTreeView keeps only the failing items and hangs the validator messages under them as
 * child nodes. Each node stores its source model in Tag and uses a fixed ImageIndex per kind: 0
 * assembly, 1 namespace, 2 class, 3 method, 4 property, 5 event, 6 error message. Class and
 * namespace nodes left without children are dropped in both views.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    /*
     * Converter AssemblyModel to a treeview
     */
    public class ConverterAssemblyTreeView
    {
       
        /// <summary>
        /// Builds the view of valid members. One listMessage list is shared by every check call,
        /// and the messages it gathers are not used by this view.
        /// </summary>
        public static List<TreeNode> ToAssemblyTreeView(IList<AssemblyModel> listAssembly)
        {
            List<string> listMessage = new List<string>();
            List<TreeNode> listAssemblyTreeView=new List<TreeNode>();
            foreach (AssemblyModel assemblyModel in listAssembly)
            {
                TreeNode assemblyNode = ToAssemblyTreeView(assemblyModel);

                List<ClassModel> typeItem = assemblyModel.ClassModels;

                // GroupBy yields namespaces in the order they first appear, and keeps the classes
                // within each group in input order.
                var listGroupType = typeItem.GroupBy(item => item.NamespaceName);

                foreach (var group in listGroupType)
                {

                    TreeNode namespaceItem = ToNamespaceTreeView(group.Key);

                    foreach (ClassModel typeModel in group)
                    {
                        // A class that fails its own check is skipped together with all of its
                        // members.
                        if (ClassCheck.IsError(typeModel, ref listMessage)==false)
                        {
                            TreeNode typeNode = ToTypeTreeView(typeModel);
                            foreach (MethodModel methodmodel in typeModel.MethodModels)
                            {
                                if (MethodCheck.IsError(methodmodel, ref listMessage)==false)
                                {
                                    TreeNode methodNode = ToMethodTreeView(methodmodel);
                                    typeNode.Nodes.Add(methodNode);
                                }
                            }
                            foreach (PropertyModel property in typeModel.PropertyModels)
                            {
                                if (PropertyCheck.IsError(property, ref listMessage) == false)
                                {
                                    TreeNode propertyNode = ToPropertyTreeView(property);
                                    typeNode.Nodes.Add(propertyNode);
                                    // Accessor nodes become children of the property node; the
                                    // preview converter later walks these get/set children rather
                                    // than the property node itself.
                                    MethodModel getMethod = property.GetGetMethod();
                                    MethodModel setMethod = property.GetSetMethod();
                                    // Either accessor may be null; a node is added only for the
                                    // accessors that are present.
                                    if (getMethod != null)
                                    {
                                        TreeNode getMethodNode = ToMethodTreeView(getMethod);
                                        propertyNode.Nodes.Add(getMethodNode);
                                    }
                                    if (setMethod != null)
                                    {
                                        TreeNode setMethodNode = ToMethodTreeView(setMethod);
                                        propertyNode.Nodes.Add(setMethodNode);
                                    }
                                }
                            }
                            foreach (EventModel item in typeModel.EventModels)
                            {
                                if (EventCheck.IsError(item, ref listMessage) == false)
                                {
                                   TreeNode eventNode = ToEventTreeView(item);
                                   typeNode.Nodes.Add(eventNode);
                                }
                            }
                            // A class left with no valid method, property or event is dropped; for
                            // example, a class whose only member fails MethodCheck.
                            if (typeNode.Nodes.Count > 0)
                            {
                                namespaceItem.Nodes.Add(typeNode);
                            }
                        }
                    }
                    if (namespaceItem.Nodes.Count > 0)
                    {
                        assemblyNode.Nodes.Add(namespaceItem);
                    }

                }
                    // Unlike namespace and class nodes, the assembly node is added even when it is
                    // empty, so each input assembly appears exactly once in the result.
                    listAssemblyTreeView.Add(assemblyNode);
            }
            return listAssemblyTreeView;
        }


        /// <summary>
        /// Mirrors the walk in ToAssemblyTreeView but keeps only failing items, each carrying its
        /// messages as child nodes.
        /// </summary>
        public static List<TreeNode> ToErrorTreeView(IList<AssemblyModel> listAssemblyModel)
        {
            List<TreeNode> listAssemblyTreeView = new List<TreeNode>();
            
            List<string> listErrorMessage = new List<string>();

            foreach (AssemblyModel assemblyModel in listAssemblyModel)
            {
                TreeNode assemblyNode = ToAssemblyTreeView(assemblyModel);

                List<ClassModel> typeItem = assemblyModel.ClassModels;

                var listGroupType = typeItem.GroupBy(item => item.NamespaceName);

                foreach (var group in listGroupType)
                {

                    TreeNode namespaceItem = ToNamespaceTreeView(group.Key);
                    foreach (ClassModel typeModel in group)
                    {
                        // The class node is built before the check so that error children can be
                        // attached to it.
                        TreeNode typeNode = ToTypeTreeView(typeModel);
                        // When the class itself fails, its members are not examined, and its node
                        // shows only the class-level messages.
                        if (ClassCheck.IsError(typeModel, ref listErrorMessage))
                        {
                            // The messages are copied into nodes right after the check, before the
                            // next check call reuses the same listErrorMessage list.
                            SetErrorTreeView(typeNode,listErrorMessage);
                            namespaceItem.Nodes.Add(typeNode);
                        }
                        else
                        {
                            foreach (MethodModel methodmodel in typeModel.MethodModels)
                            {
                                // A node is created for every method, but it is added only when
                                // the method fails its check.
                                TreeNode methodNode = ToMethodTreeView(methodmodel);
                                if (MethodCheck.IsError(methodmodel, ref listErrorMessage))
                                {
                                    SetErrorTreeView(methodNode, listErrorMessage);
                                    typeNode.Nodes.Add(methodNode);
                                }
                            }
                            foreach (PropertyModel property in typeModel.PropertyModels)
                            {
                                TreeNode propertyNode = ToPropertyTreeView(property);
                                // Unlike the valid view, a failing property gets only message
                                // children, with no get/set accessor nodes.
                                if (PropertyCheck.IsError(property, ref listErrorMessage))
                                {
                                    SetErrorTreeView(propertyNode, listErrorMessage);
                                    typeNode.Nodes.Add(propertyNode);
                                }
                            }
                            foreach (EventModel item in typeModel.EventModels)
                            {
                                TreeNode eventNode = ToEventTreeView(item);
                                if (EventCheck.IsError(item, ref listErrorMessage))
                                {
                                    SetErrorTreeView(eventNode, listErrorMessage);
                                    typeNode.Nodes.Add(eventNode);
                                }
                            }
                            if (typeNode.Nodes.Count > 0)
                            {
                                namespaceItem.Nodes.Add(typeNode);
                            }
 
                        }
                    }
                    if (namespaceItem.Nodes.Count > 0)
                    {
                        assemblyNode.Nodes.Add(namespaceItem);
                    }

                }

                // Assemblies without any failing item are omitted, so an empty result means no
                // checked item failed.
                if (assemblyNode.Nodes.Count > 0)
                {
                    listAssemblyTreeView.Add(assemblyNode);
                }

            }
            return listAssemblyTreeView;
        }
        /// <summary>
        /// The assembly node is labelled with the file name. Its StateImageIndex of 0 is the
        /// unselected state that ConverterPreTreeView tests against, which is why every node here
        /// starts at 0.
        /// </summary>
        public static TreeNode ToAssemblyTreeView(AssemblyModel assemblyModel)
        {

            TreeNode node = new TreeNode
            {
                Tag = assemblyModel,
                Text = assemblyModel.FileName,
                ToolTipText = assemblyModel.FileName,                
                ImageIndex = 0,                
                SelectedImageIndex = 0,
                StateImageIndex = 0                
            };
            
            node.Expand();
            return node;
        }
        public static TreeNode ToTypeTreeView(ClassModel classModel)
        {
            string strClassName;
            // When there is no namespace, the full name is used as the label unchanged.
            if (string.IsNullOrEmpty(classModel.NamespaceName))
            {
                strClassName = classModel.FullName;
            }
            else
            {
                // Strips the namespace prefix and its dot. For FullName "A.B.Foo" and namespace
                // "A.B": IndexOf("A.B.") is 0, adding 3 gives 3, and Remove(0, 4) leaves "Foo".
                int nFind = classModel.FullName.IndexOf(classModel.NamespaceName + ".") + classModel.NamespaceName.Length;
                strClassName = classModel.FullName.Remove(0, nFind + 1);
            }
            TreeNode node = new TreeNode
            {
                Tag = classModel,
                Text = strClassName,
                ToolTipText = strClassName,                
                ImageIndex = 2,                
                SelectedImageIndex = 2,
                StateImageIndex = 0                
            };
            return node;
        }
        public static TreeNode ToNamespaceTreeView(string strNamespaceName)
        {

            TreeNode namespaceNode = new TreeNode()
            {
                Text = strNamespaceName,
                ToolTipText = strNamespaceName,                
                ImageIndex = 1,                
                SelectedImageIndex = 1,
                StateImageIndex = 0                
            };
            namespaceNode.Expand();
            return namespaceNode;
        }
        public static TreeNode ToMethodTreeView(MethodModel methodModel)
        {
            // The label is the method's rendered signature from ToMethodBody.
            string strMethodName = methodModel.ToMethodBody();
            TreeNode methodNode = new TreeNode
            {
                Tag = methodModel,
                Text = strMethodName,
                ToolTipText = strMethodName,                
                ImageIndex = 3,                
                SelectedImageIndex = 3,
                StateImageIndex = 0                
            };
            return methodNode;
        }

        public static TreeNode ToPropertyTreeView(PropertyModel propertyModel)
        {
            // The label has the form "<type full name> <property name>".
            string strTypeName = propertyModel.Type.GetFullName();
            string strPropertyName = strTypeName + " " + propertyModel.Name;
            TreeNode propertyNode = new TreeNode
            {
                Tag = propertyModel,
                Text = strPropertyName,
                ToolTipText = strPropertyName,                
                ImageIndex = 4,                
                SelectedImageIndex = 4,
                StateImageIndex = 0   
            };
            return propertyNode;
        
         }
        /// <summary>
        /// The label joins the event's Type and Name with a single space.
        /// </summary>
        private static TreeNode ToEventTreeView(EventModel propertModel)
        {
            string strEventName = propertModel.Type + " " + propertModel.Name;
            TreeNode eventNode = new TreeNode
            {
                Tag = propertModel,
                Text = strEventName,
                ToolTipText = strEventName,                
                ImageIndex = 5,                
                SelectedImageIndex = 5,
                StateImageIndex = 0   
            };
            return eventNode;
        }
        
        /// <summary>
        /// Adds one error-icon child (index 6) per message, in list order, with no Tag; an empty
        /// list adds nothing.
        /// </summary>
        private static void SetErrorTreeView(TreeNode parent, IList<string> messAges)
        {
            foreach (string message in messAges)
            {
                TreeNode eventNode = new TreeNode
                {
                    Text = message,
                    ToolTipText = message,                    
                    ImageIndex = 6,                    
                    SelectedImageIndex = 6,
                    StateImageIndex = 0
                };
                parent.Nodes.Add(eventNode); 
            }
        }

    }
}
