/*
 * Validates the command line, chooses whether errors go to a file or a message box, and runs the
 * publish for one XML file. The first argument names the XML project file, and an optional second
 * names an existing file that receives error text. Failures go through PublishLogger.LogError,
 * which also sets the error flag that decides the exit code.
 */
using System;


namespace PBIntelligentUpdater
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                PublishLogger.LogError("Invalid params!" + "\r\nPlease enter:\"pbiu xmlFilename\"");
                return 0;
            }

            PublishEngine pe = new PublishEngine();

            // The reporting mode is set before the XML path is checked, so the later validation
            // errors already go to the chosen target.
            if (args.Length == 1)
                PublishVariable.v_bReportErrorToFile = false;
            else if (args.Length == 2)
            {
                PublishVariable.v_bReportErrorToFile = true;
                PublishVariable.v_strErrorFile = FileHelper.validateLocalPath(args[1]);
                // The error file must already exist; it is not created here.
                if (PublishVariable.v_strErrorFile == null || !FileHelper.FileExists(PublishVariable.v_strErrorFile))
                {
                    PublishLogger.LogError(args[1] + " not exist!" + "\r\nPlease enter:\"pbiu xmlFilename errorFileName\"");
                    return 1;
                }
            }
            else
            {
                PublishLogger.LogError("Invalid params!" + "\r\nPlease enter:\"pbiu xmlFilename\"");
                return 1;
            }

            string pbiuXmlfile;
            pbiuXmlfile = FileHelper.validateLocalPath(args[0]);
            if (pbiuXmlfile == null || !pbiuXmlfile.ToLower().EndsWith(".xml"))
            {
                PublishLogger.LogError("Invalid params!" + "\r\nPlease enter:\"pbiu xmlFilename\"");
                return 1;
            }

            if (!FileHelper.FileExists(pbiuXmlfile))
            {
                PublishLogger.LogError(pbiuXmlfile + " not exist!" + "\r\nPlease enter:\"pbiu xmlFilename\"");
                return 1;
            }

            try
            {
                pe.doPublish(pbiuXmlfile);
            }
            catch (Exception e)
            {
                PublishLogger.LogException(e);
                PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_ERROR_PUBLISH);
                return 1;
            }

            // Errors logged during doPublish without an exception still make the exit code 1,
            // because LogError sets this flag.
            if (PublishVariable.v_bHasError)
                return 1;
            return 0;
        }
    }
    
}
