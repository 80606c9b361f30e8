/*
 * Writes a timestamped trace file for exceptions and information lines, and reports errors either
 * to an error file or in a message box. The static LogError works without the shared instance.
 * LogException and LogInformation go through a lazily built singleton whose constructor opens the
 * trace file once for appending, at PublishVariable.v_strOutputPath plus c_strExecuteLogFile.
 * Because the path is fixed at that moment, the output path must be set before the first trace
 * call. If the file cannot be opened, tracing is switched off and later trace calls write nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PBIntelligentUpdater
{
    public class PublishLogger
    {
        /// <summary>
        /// Guards both singleton creation and every write to the shared StreamWriter.
        /// </summary>
        private static object _syncObject = new object();
        private static PublishLogger _instance = null; //ensures there is only one logger       
        private bool bLogTargetInitialized;
        private bool bPBTraceEnabled;

        // Variables used when trace is enabled
        private string _LogFileName;
        private FileStream _fs;
        private StreamWriter _sw;
        
        /// <summary>
        /// LoadConfiguration always returns true, so the result hinges on whether the trace file
        /// could be opened.
        /// </summary>
        private PublishLogger()
        {
            if (LoadConfiguration())
            {
                if (InitializeLogTarget())
                {
                    bLogTargetInitialized = true;
                }
            }
            else
            {

                bLogTargetInitialized = false;
            }
        }

        /// <summary>
        /// Only the file stream is closed, and only when the trace file was opened.
        /// </summary>
        ~PublishLogger()
        {
            if (bLogTargetInitialized)
                _fs.Close();
        }
       
        // --- Public methods ------------

        public static void LogError(string s)
        {
            FileStream fs = null;
            StreamWriter sw = null;
            // The flag is set before any output, so the process exit code becomes 1 even if
            // writing the message fails.
            PublishVariable.v_bHasError = true;

            if(PublishVariable.v_bReportErrorToFile)
            {
                try
                {
                    // FileMode.Create truncates the file on each call, so the error file holds
                    // only the most recent message.
                    fs = File.Open(PublishVariable.v_strErrorFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs);
                    sw.WriteLine(s);
                    sw.Flush();
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }
            else
            {
                MessageBox.Show(s);
            }
        }


        public static void LogException(Exception e)
        {
            try
            {
                // The inner exception is written first without the environment call stack, then
                // the outer one with it.
                if (e.InnerException != null)
                {
                    Instance().logException(e.InnerException);
                }
                Instance().logException(e, true);
            }
            catch (Exception ex)
            {
                // A failure while building or writing the trace entry is reported through LogError
                // instead, which also marks the run as failed.
                LogError(ex.Message);
            }
        }

        public static void LogInformation(string line)
        {
            Instance().logInformation(line);
        }

        // --- Private methods -----------
        private static PublishLogger Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner one stops two threads that both saw null from each constructing a logger.
            if (_instance == null)
            {
                lock (_syncObject)
                {
                    if (_instance == null)
                    {
                        _instance = new PublishLogger();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Enables tracing and sets the log file name.
        /// </summary>
        /// <returns></returns>
        private bool LoadConfiguration()
        {
            bPBTraceEnabled = true;
            _LogFileName = PublishVariable.v_strOutputPath + PublishVariable.c_strExecuteLogFile;
            return true;
        }

        private bool InitializeLogTarget()
        {
            try
            {   
                // Append mode keeps output from earlier runs, and FileShare.ReadWrite lets other
                // processes read the log while it is open.
                _fs = File.Open(_LogFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                _sw = new StreamWriter(_fs);
                
                _sw.WriteLine("Intelligent Updater Trace output file: {0}", _LogFileName);
                _sw.WriteLine("---------------------------------");
                _sw.Flush();
            }
            catch (Exception)
            {
                // Turning tracing off here makes logException and logInformation return false
                // without touching the unopened writer.
                bPBTraceEnabled = false;
                return false;
            }
            return true;
        }       

        private bool logException(Exception ex)
        {
            return logException(ex, false);
        }

        private bool logException(Exception ex, bool logCallStack)
        {
            if (bPBTraceEnabled)
            {
                StringBuilder messageBuilder = new StringBuilder();
                messageBuilder.Append("Exception Time: ");
                // The format gives seven fractional-second digits, the full tick resolution of
                // DateTime.
                messageBuilder.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff"));
                messageBuilder.Append("Process ID: ");
                messageBuilder.AppendLine(System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
                messageBuilder.Append("AppDomain: ");
                messageBuilder.Append(System.Threading.Thread.GetDomain().FriendlyName);
                messageBuilder.Append(" Domain ID: ");
                messageBuilder.AppendLine(System.Threading.Thread.GetDomainID().ToString());
                messageBuilder.Append(" Managed Thread ID: ");
                messageBuilder.AppendLine(System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
                messageBuilder.Append("Current Thread State: ");
                messageBuilder.AppendLine(System.Threading.Thread.CurrentThread.ThreadState.ToString());
                messageBuilder.Append("Method: ");
                messageBuilder.AppendLine(ex.TargetSite.ToString());
                messageBuilder.Append("Exception Type: ");
                messageBuilder.AppendLine(ex.GetType().ToString());
                messageBuilder.Append("Exception Message: ");
                messageBuilder.AppendLine(ex.Message);
                messageBuilder.Append("Exception Source: ");
                messageBuilder.AppendLine(ex.Source);
                messageBuilder.Append("Exception StackTrace: ");
                messageBuilder.AppendLine(ex.StackTrace.ToString());
                // Only the outer exception passes true, adding the stack of the current logging
                // call to the exception's own trace.
                if (logCallStack)
                {
                    messageBuilder.Append("Exception Call Stack: ");
                    messageBuilder.AppendLine(System.Environment.StackTrace);
                }
                messageBuilder.AppendLine("---------------------------------");

                lock (_syncObject)
                {
                    LogToFile(messageBuilder.ToString());
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool logInformation(string line)
        {
            if (bPBTraceEnabled)
            {
                StringBuilder messageBuilder = new StringBuilder();
                messageBuilder.Append("Information Time: ");
                messageBuilder.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff"));
                messageBuilder.AppendLine(line);
                messageBuilder.AppendLine("---------------------------------");

                lock (_syncObject)
                {
                    LogToFile(messageBuilder.ToString());
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Callers hold _syncObject, and flushing after every entry keeps the file complete if the
        /// process ends without the finalizer running.
        /// </summary>
        private void LogToFile(string logInfo)
        {
            _sw.WriteLine(logInfo);
            _sw.Flush();
        }
    }
}
