/*
 * Wraps one HttpWebResponse together with the cookies gathered up to and including it, and passes
 * reads of status, headers and body straight through. Close and Dispose both close the wrapped
 * response, so a using block releases its connection.
 */
using System;
using System.Net;
using System.IO;


namespace EvernoteOAuth.HttpStaff
{
    /// <summary>
    /// Simulated .Net framework's HttpWebResponse
    /// This class is not thread safe. it should be assigned to variable and dispose often.
    /// </summary>
    public class EOHttpWebResponse : IDisposable
    {
        /// <summary>
        /// The cookies are copied, so the caller's object and this response share no state.
        /// </summary>
        internal EOHttpWebResponse(HttpWebResponse response, EOCookie cookie) 
        {
            _response = response;
            _cookie = new EOCookie(cookie);
        }

        public void Close()
        {
            _response.Close();
        }

        public string GetResponseHeader(string headerName)
        {
            return _response.GetResponseHeader(headerName);
        }

        public Stream GetResponseStream()
        {
            return _response.GetResponseStream();
        }


        /// <summary>
        /// Each read returns a fresh copy, ready to assign to the next EOHttpWebRequest's Cookie
        /// property without linking the two.
        /// </summary>
        public EOCookie Cookie { get { return new EOCookie(_cookie); } }
  
        public string CharacterSet
        {
            get { return _response.CharacterSet; }
        }

        public string ContentEncoding
        {
            get { return _response.ContentEncoding; }
        }

        public long ContentLength
        {
            get { return _response.ContentLength; }
        }

        public string ContentType
        {
            get { return _response.ContentType; }
        }

        public WebHeaderCollection Headers
        {
            get { return _response.Headers; }
        }

        public bool IsMutuallyAuthenticated
        {
            get { return _response.IsMutuallyAuthenticated; }
        }

        public DateTime LastModified
        {
            get { return _response.LastModified; }
        }

        public string Method
        {
            get { return _response.Method; }
        }

        public Version ProtocolVersion
        {
            get { return _response.ProtocolVersion; }
        }

        public Uri ResponseUri
        {
            get { return _response.ResponseUri; }
        }

        public string Server
        {
            get { return _response.Server; }
        }

        public HttpStatusCode StatusCode
        {
            get { return _response.StatusCode; }
        }

        public string StatusDescription
        {
            get { return _response.StatusDescription; }
        }

        #region IDisposable Members

        /// <summary>
        /// Implemented explicitly, so Dispose is reachable only through IDisposable, as in a using
        /// statement; it does the same as Close.
        /// </summary>
        void IDisposable.Dispose()
        {
            _response.Close();
            
        }

        #endregion

        HttpWebResponse _response;
        EOCookie _cookie;
    }
}
