/*
 * Downloads a file over FTP with an anonymous login and appends its text, followed by the server's
 * status line, to the caller's string.
 */
using System.Net;
using System.IO;

namespace HTML_LIB
{
  public class FTP
    {
        public static void FTP_GetWeb(ref string theResult, string theURL, string theEMAIL = "anonymous@ftpclient.example")
        {
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(theURL);
            ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
            ftpRequest.Credentials = new NetworkCredential("anonymous", theEMAIL);

            FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();
            Stream responseStream = response.GetResponseStream();
            StreamReader reader = new StreamReader(responseStream);
            try
            {
                // The result is extended rather than replaced, so earlier text in theResult is
                // kept in front of the download.
                theResult = theResult + reader.ReadToEnd();

                // The status description follows the file text with no separator, so the two run
                // together.
                theResult = theResult + response.StatusDescription;
            }
            finally
            {
                reader.Close();
                response.Close();
            }
        }

    }
}
