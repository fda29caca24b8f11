/*
 * Fetches a web page or loads an HTML file into one shared static buffer, m_HtmlString, which
 * HTML_Show and HTML_Save read back later. Callers set m_URL, and m_ProxyServer for the proxy
 * path, before calling a fetch method. Each fetch appends a "URL=" line and then either the page
 * text or the exception message to the caller's ref string. It also returns an AppErrorCode.
 * Because every method appends, one string can collect a running log across several calls.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using APP_LIB;
namespace HTML_LIB
{
    public static class HTML
    {
        /// <summary>
        /// The address read by HTML_Get, HTML_GetProxy, HTML_Show and the private HTML_GetHttps
        /// overload. It may lack a scheme everywhere except the private overload, which passes it
        /// to new Uri as it stands.
        /// </summary>
        public static string m_URL = "";
        public static string m_ProxyServer = "";
        /// <summary>
        /// Holds the last page fetched or loaded. It is assigned only after a body is fully read,
        /// so a failed fetch leaves the previous page here for HTML_Show and HTML_Save.
        /// </summary>
        public static string m_HtmlString = "";
        /// <summary>
        /// Created on the first HTML_Get call and reused by later ones. HTML_GetProxy builds its
        /// own client instead.
        /// </summary>
        public static WebClient m_WebClient;
        public static string AddHttpPrefix(string theURL)
        {
            //There is no need to check for a valid prefix before
            //It checks for http and https
            if ((Regex.IsMatch(theURL, "^http://", RegexOptions.IgnoreCase))) return theURL;
            else if ((Regex.IsMatch(theURL, "^https://", RegexOptions.IgnoreCase))) return theURL;
            else return "http://" + theURL;
        }
        /// <summary>
        /// Returns Success with the page text appended, or WebServerError with the exception
        /// message and CRLF appended. Any exception from DownloadString is caught.
        /// </summary>
        public static AppErrorCode HTML_Get(ref string theResultString)
        {
            string URL = AddHttpPrefix(m_URL);

            // The logged URL is the prefixed one, so it matches what is actually requested.
            theResultString = theResultString + string.Format("URL={0}\r\n", URL);
            if (m_WebClient == null) m_WebClient = new WebClient();
            try
            {
                m_HtmlString = m_WebClient.DownloadString(URL);
            }
            catch (Exception Ex)
            {
                theResultString = theResultString + Ex.Message + "\r\n"; ;
                return AppErrorCode.WebServerError;
            }


            theResultString = theResultString + m_HtmlString;
            return AppErrorCode.Success;
        }
        public static AppErrorCode HTML_Show(ref string theResultString)
        {
            // Logs m_URL as stored, without AddHttpPrefix, and replays the buffer without any
            // network access.
            theResultString = theResultString + string.Format("URL={0}\r\n", m_URL);
            theResultString = theResultString + m_HtmlString;
            return AppErrorCode.Success;
        }
        public static AppErrorCode HTML_GetProxy(ref string theResultString)
        {
            // Unlike HTML_Get, this logs the unprefixed m_URL, even though the prefixed form is
            // what gets downloaded.
            theResultString = theResultString + string.Format("URL={0}\r\n", m_URL);
            WebClient ProxyClient = new WebClient();
            // A new client per call keeps this proxy setting out of the shared m_WebClient.
            ProxyClient.Proxy = new WebProxy(m_ProxyServer);
            try
            {
                m_HtmlString = ProxyClient.DownloadString(AddHttpPrefix(m_URL));
            }
            catch (Exception Ex)
            {
                theResultString = theResultString + Ex.Message + "\r\n";
                return AppErrorCode.WebServerError;
            }
            theResultString = theResultString + m_HtmlString;
            return AppErrorCode.Success;
        }
        /// <summary>
        /// Uses theURL as given, without AddHttpPrefix, and leaves m_URL alone. It sends the
        /// current user's default credentials and waits at most 10 seconds (10 * 1000 ms) for the
        /// response.
        /// </summary>
        public static AppErrorCode HTML_GetHttps(ref string theResultString, string theURL)
        {
            theResultString = theResultString + string.Format("URL={0}\r\n", theURL);
            Uri Url = new Uri(theURL);

            WebRequest Request = WebRequest.Create(Url);
            Request.Credentials = CredentialCache.DefaultCredentials;
            WebResponse Response = null;

            try
            {
                Request.Timeout = 10 * 1000;
                Response = Request.GetResponse();

                // These header lines go into the result before the body, so the output reads: URL
                // line, length, type, then page text.
                theResultString = theResultString + string.Format("Content length is {0}\r\n", Response.ContentLength);
                theResultString = theResultString + string.Format("Content type is {0}\r\n", Response.ContentType);

                // Get the stream containing content returned by the server.
                Stream dataStream = Response.GetResponseStream();
                // Open the stream using a StreamReader for easy access.
                StreamReader reader = new StreamReader(dataStream, Encoding.UTF8);
                // Read the content.
                string responseFromServer = reader.ReadToEnd();

                m_HtmlString = responseFromServer;

                // Cleanup the streams and the response.
                Response.Close();
                reader.Close();
            }
            catch (Exception x)
            {
                if (Response != null) Response.Close();
                // The message is appended with no trailing line break, unlike HTML_Get and
                // HTML_GetProxy.
                theResultString = theResultString + x.Message;
                return AppErrorCode.WebServerError;
            }
            theResultString = theResultString + m_HtmlString;
            return AppErrorCode.Success;
        }

        /// <summary>
        /// A private version of the overload above that takes its address from m_URL instead of a
        /// parameter.
        /// </summary>
        static AppErrorCode HTML_GetHttps(ref string theResult)
        {
            theResult = theResult + string.Format("URL={0}\r\n", m_URL);
            Uri Url = new Uri(m_URL);

            WebRequest Request = WebRequest.Create(Url);
            Request.Credentials = CredentialCache.DefaultCredentials;
            WebResponse Response = null;

            try
            {
                Request.Timeout = 10 * 1000;
                Response = Request.GetResponse();

                theResult = theResult + string.Format("Content length is {0}\r\n", Response.ContentLength);
                theResult = theResult + string.Format("Content type is {0}\r\n", Response.ContentType);

                // Get the stream containing content returned by the server.
                Stream dataStream = Response.GetResponseStream();
                // Open the stream using a StreamReader for easy access.
                StreamReader reader = new StreamReader(dataStream , Encoding.UTF8 );
                // Read the content.
                string responseFromServer = reader.ReadToEnd();
                m_HtmlString = responseFromServer;

                // Cleanup the streams and the response.
                Response.Close();
                reader.Close();
            }
            catch (Exception x)
            {
                if (Response != null) Response.Close();
                theResult = theResult + x.Message;
                return AppErrorCode.WebServerError;
            }
            theResult = theResult + m_HtmlString;
            return AppErrorCode.Success;
        }

        /// <summary>
        /// Opens a modal dialog. On OK it reads the whole file into m_HtmlString and appends it to
        /// the result. On any other choice it returns Cancel and changes neither. Read errors are
        /// not caught here.
        /// </summary>
        public static AppErrorCode HTML_Load(ref string theResultString)
        {
            AppErrorCode Result;

            OpenFileDialog theDialog = new OpenFileDialog();
            // A single filter entry that matches .htm, .html and .mht files together.
            theDialog.Filter = "HTML File|*.htm;*.html;*.mht";


            var theDialogResult = theDialog.ShowDialog();

            if (theDialogResult == DialogResult.OK)
            {
                Result = AppErrorCode.Success;
                string theFileName = theDialog.FileName;
                m_HtmlString = System.IO.File.ReadAllText(theFileName);
                theResultString = theResultString + m_HtmlString;
            }
            else
            {
                Result = AppErrorCode.Cancel;
            }

            return Result;
        }

        /// <summary>
        /// Writes m_HtmlString unchanged to the chosen file, replacing any existing content.
        /// theResultString is never modified here, whatever the outcome.
        /// </summary>
        public static AppErrorCode HTML_Save(ref string theResultString)
        {
            AppErrorCode Result;

            SaveFileDialog theDialog = new SaveFileDialog();
            theDialog.Filter = "HTML File|*.htm;*.html;*.mht";

            var theDialogResult = theDialog.ShowDialog();

            if (theDialogResult == DialogResult.OK)
            {
                Result = AppErrorCode.Success;
                string theFileName = theDialog.FileName;
                System.IO.File.WriteAllText(theFileName, m_HtmlString);
            }
            else
            {
                Result = AppErrorCode.Cancel;
            }

            return Result;

        }



    }

}
