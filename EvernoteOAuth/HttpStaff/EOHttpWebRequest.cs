/*
 * Wraps an HttpWebRequest, with the listed properties reading and writing straight through, and
 * follows redirects itself so that cookies travel across them. GetResponse either sends once or,
 * with AllowAutoRedirect set, replays each 302 as a new GET to its Location. Every hop gets the
 * stored cookies, and each hop's Set-Cookie values are merged in. The returned EOHttpWebResponse
 * carries its own copy of the cookies, which a caller can pass to the next request through the
 * Cookie setter. Because redirects swap the wrapped request, property reads after GetResponse
 * describe the last hop.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace EvernoteOAuth.HttpStaff
{
    /// <summary>
    /// Simulated .Net framework's HttpWebRequest
    /// This class is not thread safe, will be invoked frequently.
    /// </summary>
    public class EOHttpWebRequest
    {
        public EOHttpWebRequest(string url)
        {
            // WebRequest.Create picks the request type from the URL scheme; for a scheme other
            // than http or https the as cast gives null.
            _request = WebRequest.Create(url) as HttpWebRequest;

        }

        public EOHttpWebResponse GetResponse()
        {
           
            HttpWebResponse response = null;
            if (this.AllowAutoRedirect)
            {
                // The hop budget is read once, from the first request. With 3, at most three
                // requests go out, and the third response is returned whatever its status because
                // redirectMax has then reached 0.
                int redirectMax = _request.MaximumAutomaticRedirections;
                while ((redirectMax--) != 0)
                {
                    // The framework's own redirect handling is turned off on every hop, so each
                    // 302 comes back here and its Set-Cookie values can be read.
                    _request.AllowAutoRedirect = false;
                    _cookie.AddCookie(_request);
                    // HttpWebRequest throws WebException for error statuses, so those never reach
                    // the status checks below.
                    response = _request.GetResponse() as HttpWebResponse;
                    if ((response.StatusCode == HttpStatusCode.OK) || (redirectMax <= 0))
                    {
                        // The last response's cookies go into a copy, so _cookie keeps only what
                        // earlier hops gathered.
                        EOCookie cookie = new EOCookie(_cookie);
                        cookie.UpdateCookie(response);

                       

                        EOHttpWebResponse eoResponse = new EOHttpWebResponse(response, cookie);
                        return eoResponse;
                    }
                    else if (response.StatusCode == HttpStatusCode.Found)
                    {
                        // Redirect cookies are merged into the wrapper's own store, so the next
                        // hop sends them.
                        _cookie.UpdateCookie(response);
                        // A relative Location is taken against the address that answered.
                        HttpWebRequest newRequest = WebRequest.Create(new Uri(response.ResponseUri, response.Headers["Location"])) as HttpWebRequest;
                        // Frees the connection, or a few redirects use up the connection limit.
                        response.Close();

                        //method must be set to GET , See 3xx spec of HTTP/1.1
                        newRequest.Method = "GET";

                        // Settings are read through this wrapper's properties, which still point
                        // at the previous hop's request, so each value carries forward from hop to
                        // hop. Properties not copied here, such as Headers, ContentType and
                        // MaximumAutomaticRedirections, take the new request's defaults.
                        newRequest.AllowWriteStreamBuffering = AllowWriteStreamBuffering;

                        newRequest.ClientCertificates = ClientCertificates;
                        newRequest.ConnectionGroupName = ConnectionGroupName;
                        
                        newRequest.Credentials = Credentials;
                        newRequest.Referer = Referer;

                        //Since GET is always idempotent, Expect must be clear, See 3xx spec of HTTP/1.1

                        newRequest.Accept = Accept;
                        newRequest.UserAgent = UserAgent;

                        newRequest.KeepAlive = KeepAlive;
                        newRequest.MaximumResponseHeadersLength = MaximumResponseHeadersLength;

                        newRequest.MediaType = MediaType;

                        newRequest.Pipelined = Pipelined;

                        newRequest.PreAuthenticate = PreAuthenticate;
                        newRequest.ProtocolVersion = ProtocolVersion;
                        newRequest.Proxy = Proxy;

                        newRequest.ReadWriteTimeout = ReadWriteTimeout;
                        newRequest.SendChunked = SendChunked;
                        newRequest.Timeout = Timeout;
                        newRequest.UnsafeAuthenticatedConnectionSharing = UnsafeAuthenticatedConnectionSharing;
                        newRequest.UseDefaultCredentials = UseDefaultCredentials;

                        // From here on, every property and the next loop pass use the redirected
                        // request.
                        _request = newRequest;
                    }
                    else
                    {
                        // Any status other than 200 or 302, such as 301 or 303, ends the call with
                        // a WebException instead of being followed, its connection freed first.
                        response.Close();
                        throw new WebException();
                    }
                }
                // Reached only when the hop budget read above is 0, so the loop body never runs.
                throw new WebException();
            }
            else
            {
                // Here too the framework does not follow redirects, so a 302 comes back to the
                // caller as it is, and its cookies are merged into a copy.
                _request.AllowAutoRedirect = false;
                _cookie.AddCookie(_request);
                response = _request.GetResponse() as HttpWebResponse;
                EOCookie cookie = new EOCookie(_cookie);
                cookie.UpdateCookie(response);
                EOHttpWebResponse eoResponse = new EOHttpWebResponse(response, cookie);
                return eoResponse;
            }
        }

        /// <summary>
        /// Cookies are attached here as well, before the body stream is handed out for writing.
        /// </summary>
        public System.IO.Stream GetRequestStream()
        {
            _cookie.AddCookie(_request);
            return _request.GetRequestStream();

        }

        /// <summary>
        /// Cancels only the request currently wrapped, which after redirects is the latest hop.
        /// </summary>
        public void Abort()
        {
            _request.Abort();
        }

        #region Properties

        /// <summary> 
        /// simulated HttpWebRequest's AllowAutoRedirect property that
        /// HttpWebRequest will redirect (status code 302) continuously until status
        /// code is 200 and return the last response when MaximumAutomaticRedirections is exceeded.
        /// This method is supportted in EOHttpWebRequest.
        /// </summary>
        /// 
        public bool AllowAutoRedirect
        {
            get { return _autoRedirect; }
            set { _autoRedirect = value; }
        }

        
        /// <summary>
        /// Write-only. It stores a copy, so later changes to the caller's object do not reach this
        /// request; null gives an empty cookie set.
        /// </summary>
        public EOCookie Cookie
        {
            set { _cookie = new EOCookie(value); }
        }

        public string Accept
        {
            get { return _request.Accept; }
            set { _request.Accept = value; }
        }

        public Uri Address
        {
            get { return _request.Address; }
        }

        public bool AllowWriteStreamBuffering
        {
            get { return _request.AllowWriteStreamBuffering; }
            set { _request.AllowWriteStreamBuffering = value; }
        }

        public DecompressionMethods AutomaticDecompression
        {
            get { return _request.AutomaticDecompression; }
            set { _request.AutomaticDecompression = value; }
        }

        public X509CertificateCollection ClientCertificates
        {
            get { return _request.ClientCertificates; }
            set { _request.ClientCertificates = value; }
        }

        public string Connection
        {
            get { return _request.Connection; }
            set { _request.Connection = value; }
        }

        public string ConnectionGroupName
        {
            get { return _request.ConnectionGroupName; }
            set { _request.ConnectionGroupName = value; }
        }

        public long ContentLength
        {
            get { return _request.ContentLength; }
            set { _request.ContentLength = value; }
        }

        public string ContentType
        {
            get { return _request.ContentType; }
            set { _request.ContentType = value; }
        }

        public HttpContinueDelegate ContinueDelegate
        {
            get { return _request.ContinueDelegate; }
            set { _request.ContinueDelegate = value; }
        }

        public ICredentials Credentials
        {
            get { return _request.Credentials; }
            set { _request.Credentials = value; }
        }

        /// <summary>
        /// These static properties change the process-wide HttpWebRequest defaults, not just this
        /// instance.
        /// </summary>
        public static System.Net.Cache.RequestCachePolicy DefaultCachePolicy
        {
            get { return HttpWebRequest.DefaultCachePolicy; }
            set { HttpWebRequest.DefaultCachePolicy = value; }
        }

        public static int DefaultMaximumErrorResponseLength
        {
            get { return HttpWebRequest.DefaultMaximumErrorResponseLength; }
            set { HttpWebRequest.DefaultMaximumErrorResponseLength = value; }
        }

        public static int DefaultMaximumResponseHeadersLength
        {
            get { return HttpWebRequest.DefaultMaximumResponseHeadersLength; }
            set { HttpWebRequest.DefaultMaximumResponseHeadersLength = value; }
        }

        public string Expect
        {
            get { return _request.Expect; }
            set { _request.Expect = value; }
        }

        public bool HaveResponse
        {
            get { return _request.HaveResponse; }
        }

        public WebHeaderCollection Headers
        {
            get { return _request.Headers; }
            set { _request.Headers = value; }
        }

        public DateTime IfModifiedSince
        {
            get { return _request.IfModifiedSince; }
            set { _request.IfModifiedSince = value; }
        }

        public bool KeepAlive
        {
            get { return _request.KeepAlive; }
            set { _request.KeepAlive = value; }
        }

        /// <summary>
        /// For GetResponse, only the first request's value counts, and redirected requests do not
        /// copy it.
        /// </summary>
        public int MaximumAutomaticRedirections
        {
            get { return _request.MaximumAutomaticRedirections; }
            set { _request.MaximumAutomaticRedirections = value; }
        }

        public int MaximumResponseHeadersLength
        {
            get { return _request.MaximumResponseHeadersLength; }
            set { _request.MaximumResponseHeadersLength = value; }
        }

        public string MediaType
        {
            get { return _request.MediaType; }
            set { _request.MediaType = value; }
        }

        public string Method
        {
            get { return _request.Method; }
            set { _request.Method = value; }
        }

        public bool Pipelined
        {
            get { return _request.Pipelined; }
            set { _request.Pipelined = value; }
        }

        public bool PreAuthenticate
        {
            get { return _request.PreAuthenticate; }
            set { _request.PreAuthenticate = value; }
        }

        public Version ProtocolVersion
        {
            get { return _request.ProtocolVersion; }
            set { _request.ProtocolVersion = value; }
        }

        public IWebProxy Proxy
        {
            get { return _request.Proxy; }
            set { _request.Proxy = value; }
        }

        public int ReadWriteTimeout
        {
            get { return _request.ReadWriteTimeout; }
            set { _request.ReadWriteTimeout = value; }
        }

        public string Referer
        {
            get { return _request.Referer; }
            set { _request.Referer = value; }
        }

        public Uri RequestUri
        {
            get { return _request.RequestUri; }
        }
        public bool SendChunked
        {
            get { return _request.SendChunked; }
            set { _request.SendChunked = value; }
        }

        public ServicePoint ServicePoint
        {
            get { return _request.ServicePoint; }
        }

        public int Timeout
        {
            get { return _request.Timeout; }
            set { _request.Timeout = value; }
        }

        public string TransferEncoding
        {
            get { return _request.TransferEncoding; }
            set { _request.TransferEncoding = value; }
        }

        public bool UnsafeAuthenticatedConnectionSharing
        {
            get { return _request.UnsafeAuthenticatedConnectionSharing; }
            set { _request.UnsafeAuthenticatedConnectionSharing = value; }
        }

        public bool UseDefaultCredentials
        {
            get { return _request.UseDefaultCredentials; }
            set { _request.UseDefaultCredentials = value; }
        }

        public string UserAgent
        {
            get { return _request.UserAgent; }
            set { _request.UserAgent = value; }
        }

        /// <summary>
        /// Defaults to false, so GetResponse sends a single request unless redirects are turned on.
        /// </summary>
        bool _autoRedirect;
        
        /// <summary>
        /// Replaced on each followed redirect.
        /// </summary>
        HttpWebRequest _request;
		/// <summary>
		/// Cookie state shared by all hops of this wrapper; it starts empty.
		/// </summary>
		EOCookie _cookie = new EOCookie();
        #endregion
    }
}
