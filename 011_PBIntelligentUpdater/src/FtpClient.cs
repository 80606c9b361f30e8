using System;
using System.IO;
using System.Net;

namespace PBIntelligentUpdater
{
    /// <summary>
    /// An FTP session over the framework's FtpWebRequest: log in, walk and make folders, upload folders.
    /// </summary>
    public class FtpClient
    {
        private String _strHost;
        private int _iPort;
        private NetworkCredential _credential;
        private String _strCurrentDir = "/";

        public FtpClient(String strHost, String strUserName, String strPassword, int iPort)
        {
            _strHost = strHost;
            _iPort = iPort;
            _credential = new NetworkCredential(strUserName, strPassword);
        }

        /// <summary>
        /// Logs in to the server; throws with the server's answer when the login is refused.
        /// </summary>
        public void Login()
        {
            Run(CreateRequest("/", WebRequestMethods.Ftp.PrintWorkingDirectory));
        }

        /// <summary>
        /// Changes the current folder ("/" is the root, other names are under the current folder).
        /// </summary>
        /// <returns>false if the folder does not exist</returns>
        public bool ChangeDir(String strDir)
        {
            String strNewDir = strDir.StartsWith("/") ? strDir : _strCurrentDir + strDir;
            if (!strNewDir.EndsWith("/"))
                strNewDir += "/";
            try
            {
                Run(CreateRequest(strNewDir, WebRequestMethods.Ftp.ListDirectory));
            }
            catch (WebException)
            {
                return false;
            }
            _strCurrentDir = strNewDir;
            return true;
        }

        /// <summary>
        /// Makes a folder under the current folder.
        /// </summary>
        public void MakeDir(String strDir)
        {
            Run(CreateRequest(_strCurrentDir + strDir, WebRequestMethods.Ftp.MakeDirectory));
        }

        /// <summary>
        /// Uploads the files of a local folder to the current folder, and its sub folders too if recursive.
        /// </summary>
        public void UploadDirectory(String strLocalDir, bool bRecursive)
        {
            UploadDirectory(strLocalDir, _strCurrentDir, bRecursive);
        }

        public void Close()
        {
            _strCurrentDir = "/";
        }

        private void UploadDirectory(String strLocalDir, String strRemoteDir, bool bRecursive)
        {
            foreach (String strFile in Directory.GetFiles(strLocalDir))
            {
                FtpWebRequest request = CreateRequest(strRemoteDir + Path.GetFileName(strFile), WebRequestMethods.Ftp.UploadFile);
                using (Stream stream = request.GetRequestStream())
                using (FileStream fs = File.OpenRead(strFile))
                {
                    fs.CopyTo(stream);
                }
                Run(request);
            }
            if (!bRecursive)
                return;
            foreach (String strDir in Directory.GetDirectories(strLocalDir))
            {
                String strRemoteSubDir = strRemoteDir + Path.GetFileName(strDir) + "/";
                try
                {
                    Run(CreateRequest(strRemoteSubDir, WebRequestMethods.Ftp.ListDirectory));
                }
                catch (WebException)
                {
                    Run(CreateRequest(strRemoteSubDir, WebRequestMethods.Ftp.MakeDirectory));
                }
                UploadDirectory(strDir, strRemoteSubDir, true);
            }
        }

        private FtpWebRequest CreateRequest(String strPath, String strMethod)
        {
            UriBuilder uri = new UriBuilder(Uri.UriSchemeFtp, _strHost, _iPort, strPath);
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri.Uri);
            request.Method = strMethod;
            request.Credentials = _credential;
            request.UseBinary = true;
            request.KeepAlive = false;
            return request;
        }

        private static void Run(FtpWebRequest request)
        {
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                if (stream != null)
                    stream.CopyTo(Stream.Null);
            }
        }
    }
}
