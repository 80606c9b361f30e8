/*
 * Translates one menu source file by streaming it line by line. On each line it rewrites the first
 * quoted text assignment so that ampersand accelerator markers become underscore markers, and it
 * writes every line to an output file. Changed lines go to a group logger obtained lazily from the
 * parent pbl logger, so unchanged files never appear in the logs. Without an output directory the
 * result replaces the original; with one, the copy is kept only if it changed or if all files are
 * being copied.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;


namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class GroupTranslator:TranslatorBase 
    {
        PblTranslator _parent;
        IGroupLogger _logger;
        /// <summary>
        /// Running 1-based line number; each instance translates one file, so it starts at zero.
        /// </summary>
        int _lineCount;

        public GroupTranslator(string path, PblTranslator parent)
            : base(path)
        {
            _parent = parent;
        }

        public PblTranslator Parent
        {
            get
            {
                return _parent;
            }
        }

        /// <summary>
        /// Created on first use, and Translate uses it only for a changed line, so the PblLogger
        /// registers this file only once something changed. With an output directory the logged
        /// path points at the copy, e.g. G:\out\lib\m_main.srm.
        /// </summary>
        public IGroupLogger Logger
        {
            get
            {
                if (_logger == null)
                {
                    if (HasOutDir)
                    {
                        _logger = Parent.Logger.Create(Path.Combine(Parent.OutDir,Path.GetFileName(FilePath)));
                    }
                    else
                    {
                        _logger = Parent.Logger.Create(FilePath);
                    }
                }
                return _logger;
            }
        }

        private bool HasOutDir
        {
            get
            {
                return !String.IsNullOrEmpty(Parent.OutDir);
            }
        }
        public override void Translate()
        {
            string outPath;
            if(!HasOutDir)
            {
                // The .bak file is a temporary output that either replaces the original or is
                // deleted below.
                outPath = FilePath + ".bak";
            }
            else
            {
                outPath = Path.Combine(Parent.OutDir, Path.GetFileName(FilePath));
            }            
            bool isChanged = false;
            using (StreamReader sr = File.OpenText(FilePath))
            {
                // The per-pbl output folder exists only if PblTranslator already copied a file
                // into it, so it is created here on demand.
                if (!Directory.Exists(Path.GetDirectoryName(outPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(outPath));
                }
                using (StreamWriter sw = File.CreateText(outPath))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        _lineCount++;

                        string oldLine = line;
                        bool ret = Parse(ref line);
                        // Every line is written, changed or not, so the output is a full copy of
                        // the source.
                        sw.WriteLine(line);
                        if (ret)
                        {
                            Logger.Log(_lineCount, oldLine, line);
                            isChanged = true;
                        }
                    }
                }
            }

            // The replacement runs after both streams are closed, because the reader holds the
            // original open until then.
            if (!HasOutDir)
            {
                if (isChanged)
                {
                    // File.Move does not overwrite, so the original is deleted first.
                    File.Delete(FilePath);
                    File.Move(outPath, FilePath);
                }
                else
                {
                    File.Delete(outPath);
                }
            }
            //如果要把文件从pbt树拷贝别的位置
            else
            {
                //如果没有发生修改，并且选择不拷贝其他文件，删除临时文件
                if (!isChanged && !Parent.Parent.FileCopied)
                {
                    File.Delete(outPath);
                }
            }
        }

        /// <summary>
        /// Takes the first place where a dot, pipe or whitespace is followed by text = "..." in any
        /// casing, and rebuilds the line as prefix, translated content and suffix. E.g. this.text =
        /// "&amp;Redo" becomes this.text = "_Redo" and returns true. If the content translates to
        /// itself, the method returns false and the line stays as it was.
        /// </summary>
        private bool Parse(ref string line)
        {
            bool isChanged = false;
            string oldLine = line;
            /// <summary>
            /// 匹配this.text = "this.&@Redo"，group@Redo是匹配一个整体
            /// </summary>
            Regex regex = new Regex("[\\.|\\s]text\\s*=\\s*\"([^\\\"]*)\"", RegexOptions.IgnoreCase);
            Match match = regex.Match(line);
            if (match.Success)
            {
                Group textGroup = match.Groups[1];
                string text = textGroup.Value;
                string newText = ReplaceAcclKeys(text);

                // Slicing by the capture index keeps every character outside the quotes, including
                // the spacing around =.
                string newLine = line.Substring(0, textGroup.Index);
                newLine += newText;
                newLine += line.Substring(textGroup.Index + textGroup.Value.Length);

                if (newLine != oldLine)
                {
                    isChanged = true;
                    line = newLine;
                }
                else
                {
                    line = oldLine;
                }
            }
            return isChanged;
        }

        /// <summary>
        /// 完成替换加速键替换的方法，细节在代码中完成了解释
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string ReplaceAcclKeys(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return text;
            }

            /// <summary>
            /// 首先把text中本来就存在的_替换掉，因为<see cref="EvmeLin.AcclTextMgr.TranslateToRunTimeText(string)"/>会遍历字符串去寻找此符号
            /// </summary>
            text = text.Replace("_", "__");

            /// <summary>
            /// 循环开始的时候保证index在前并且不出现连续的&&@之类的字符串，以便找到最适合的加速键字母
            /// e.g. && >> &@ >> &_ >> &
            /// </summary>
            int index = 0;
            int pSubAccelerator = -1; //用来存储当前的理想加速键位置；

            do
            {
                index = text.IndexOf('&', index);

                //如果&在字符串末尾
                if (index == text.Length - 1)
                {
                    // A trailing & has no letter to mark, so it is dropped; an earlier candidate
                    // still becomes _, e.g. "&Ex&" gives "_Ex".
                    text = text.Remove(index, 1);
                    //如果之前没有理想的加速键,保留&在最后作为加速键
                    if (pSubAccelerator == -1)
                    {
                        break;
                    }
                    //否则把&替换成_
                    text = text.Remove(pSubAccelerator, 1);
                    text = text.Insert(pSubAccelerator, "_");

                    break;
                }

                //如果text中有转义字符&存在
                if (index != -1)
                {
                    //&&
                    if (text[index + 1] == '&')
                    {
                        // && is an escaped ampersand: it collapses to a single &, and index moves
                        // past it so it is not taken as a marker.
                        text = text.Remove(index, 2);
                        text = text.Insert(index, "&");
                        //补齐index++中的++,避免和text[index+1] == '@'中的情况重复
                        index++;
                    }
                    else if (text[index + 1] == '_')
                    {
                        // &_ drops this & and, when a candidate exists, that candidate's & as
                        // well. Index then steps back one to stay aligned after the earlier
                        // removal.
                        text = text.Remove(index, 1);
                        //如果已经存在理想的加速键，去掉@_
                        if (pSubAccelerator != -1)
                        {
                            text = text.Remove(pSubAccelerator, 1);
                            pSubAccelerator = -1;
                            index--;
                        }
                    }
                    //&I&@
                    else if (pSubAccelerator != -1)
                    {
                        text = text.Remove(pSubAccelerator, 1);
                        // Removing the earlier candidate's & shifts this & left by one, hence
                        // index - 1.
                        pSubAccelerator = index - 1;
                    }
                    //&
                    else
                    {
                        //匹配到加速键,index自加是为了防止两个&的情况
                        pSubAccelerator = index++;
                    }
                }
                //如果&不存在
                else if (index == -1)
                {
                    //之前没有理想的加速键
                    if (pSubAccelerator == -1)
                    {
                        break;
                    }
                    //否则把理想的加速键替换成_
                    text = text.Remove(pSubAccelerator, 1);
                    text = text.Insert(pSubAccelerator, "_");

                    break;
                }

            } while (index != -1);

            return text;
        }
    }
}
