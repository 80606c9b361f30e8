/*
 * Writes each direct child of the preview tree to its own .sru file in a TmpCSharpObject folder
 * beside the selected library file. The folder is created first if missing, then every node's
 * generated code is written in node order and the paths are returned in that order.
 */
#region Using
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
#endregion

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    internal class PBUserObjectContext
    {
        #region  Constructors

        public PBUserObjectContext(TreeNode treePreview)
        {
            preview = treePreview;
        }

        private TreeNode preview;
        
        #endregion

        public IList<string> WriteAllUserObject(DotNetGeneratorViewModel viewModel)
        {
            IList<string> resultFiles = new List<string>();
            try
            {
                string strDir = Path.GetDirectoryName(viewModel.SelectPBLFile);
                string strTmp = strDir + @"\TmpCSharpObject";
                DirectoryInfo info = new DirectoryInfo(strTmp);
                if (!info.Exists)
                {
                    info.Create();
                }
                TreeNodeCollection treeNodes = preview.Nodes;
                for (int i = 0; i < treeNodes.Count; i++)
                {
                    TreeNode treeNode = treeNodes[i];
                    string strFile = WriteSingileUserObject(strTmp, viewModel, treeNode);
                    resultFiles.Add(strFile);
                }               
            }
            catch (Exception)
            {
                throw;
            }
            return resultFiles;
        }

        private string WriteSingileUserObject(string strTmp, DotNetGeneratorViewModel viewModel,TreeNode treeModel)
        {
            string strName = treeModel.Text;
            string strCode = PBUserObjectGenerator.GeneratorSingleUserOject(treeModel,viewModel);
            // The node text becomes the file name as it stands, so two nodes with the same text
            // overwrite one file and the path is listed twice.
            string strFile = strTmp + String.Format(@"\{0}.sru",strName);
            using (FileStream fs = File.Create(strFile))
            {
                // Flushing before the stream is disposed pushes the buffered text into the file;
                // Encoding.Unicode writes UTF-16 with a byte order mark.
                StreamWriter writer = new StreamWriter(fs,Encoding.Unicode);
                writer.Write(strCode);
                writer.Flush();
            }
            return strFile;
        }
    }
}
