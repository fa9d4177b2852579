/*
 * Plays both roles EvernoteAuthorize needs by driving the Evernote web pages itself with the
 * stored username and password. Authrorize fetches the authorization page and its login form, then
 * posts the credentials. It then finds the authorization form on the resulting page, posts it
 * without following redirects, and takes the query of the redirect aimed at CallbackUrl. Those
 * pairs are raised through UrlVisited on the caller's thread. The cookies and referrer held in
 * fields are replaced after each response and sent with the next request, so the steps only work
 * in this order and one instance runs one authorization at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Web;
using System.Threading;

using EvernoteOAuth.HttpStaff;
using EvernoteConnectorLib;

namespace EvernoteOAuth
{
    public class WebRequestBasedAuth : IOwnerAuthorization, IUrlListeningService
    {
        /// <summary>
        /// Backing delegate for UrlVisited, invoked directly by Authrorize.
        /// </summary>
        private event EventHandler<UrlVisitedArgs> _handlerListeners;

        private string _username;
        private string _password;
        /// <summary>
        /// Final URL of the last page read, sent as Referer with the next post.
        /// </summary>
        private string _referrerUrl;
        /// <summary>
        /// Replaced with each response's cookie object and attached to the next request, carrying
        /// the login session from step to step.
        /// </summary>
        private EOCookie _cookies = new EOCookie();

        public WebRequestBasedAuth(string username, string password)
        {
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Runs the three steps on a new thread and joins it at once, so the caller blocks until
        /// they finish; the worker's exception is stored and rethrown here, on the calling thread.
        /// </summary>
        public void Authrorize(string url)
        {
            Exception authThreadEx = null;
            string[] userToken = null;

            Thread authThread = new Thread(() =>
            {
                try
                {
                    LoginRequestMetaData loginData = RetrieveLoginRequestMethod(url);
                    AuthorizeRequestMetaData authData = SendLoginRequest(_username, _password, loginData);
                    userToken = RetrieveUserToken(authData);
                }
                catch (Exception ex)
                {
                    authThreadEx = ex;
                }
            });

            authThread.Start();
            authThread.Join();

            if (authThreadEx != null)
                throw authThreadEx;

            // RetrieveUserToken either returns an array or throws, so this only guards the worker
            // ending without a result.
            if (userToken == null)
                throw new ECException(ECErrorCode.ERR_UNKNOW);

            // The event fires after the worker has finished and on this thread, so a handler such
            // as EvernoteAuthorize's has run before Authrorize returns; with no subscribers the
            // pairs are dropped.
            if (_handlerListeners != null)
            {
                UrlVisitedArgs args = new UrlVisitedArgs();
                args.Params = userToken;

                _handlerListeners(this, args);
            }
        }

        public string CallbackUrl
        {
            // Never actually requested: RetrieveUserToken only compares the redirect target
            // against this prefix.
            get { return "ekst://root"; }
        }

        public event EventHandler<UrlVisitedArgs> UrlVisited
        {
            add { _handlerListeners += value; }
            remove { _handlerListeners -= value; }
        }

        //Get Login Page and Login Form
        LoginRequestMetaData RetrieveLoginRequestMethod(string url)
        {
            // Follows redirects to the login page, records its cookies and final URL, and returns
            // the fields of the form named login_form, or null when no such form is found.
            try
            {
                EOHttpWebRequest request = new EOHttpWebRequest(url);
                request.AllowAutoRedirect = true;
                request.Method = "GET";
                request.UserAgent = "Mozilla/4.0";

                using (EOHttpWebResponse response = request.GetResponse())
                {
                    _cookies = response.Cookie;
                    _referrerUrl = response.ResponseUri.OriginalString;
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        string content = sr.ReadToEnd();
                        // Each "<form" occurrence is parsed as XML from that point: the first Read
                        // lands on the form start tag and the walk stops at its end tag. Any XML
                        // error ends the whole search as ERR_UNKNOW rather than moving on to the
                        // next form.
                        int formIdx = content.IndexOf("<form");
                        while (formIdx != -1)
                        {
                            byte[] rb = UTF8Encoding.UTF8.GetBytes(content.Substring(formIdx));
                            MemoryStream ms = new MemoryStream(rb);

                            using (XmlTextReader reader = new XmlTextReader(ms))
                            {
                                // With no resolver, DTDs and external entities named in the page
                                // are not fetched.
                                reader.XmlResolver = null;
                                reader.Read();
                                if (reader.Name == "form" && reader.NodeType == XmlNodeType.Element && reader.GetAttribute("name") == "login_form")
                                {
                                    LoginRequestMetaData loginData = new LoginRequestMetaData();
                                    loginData.SubmitAction = response.ResponseUri.GetLeftPart(UriPartial.Authority).TrimEnd(new char[] { '/' }) + reader.GetAttribute("action");
                                    // A form without a method attribute makes ToUpper throw on
                                    // null, ending as ERR_UNKNOW.
                                    loginData.SubmitMethod = reader.GetAttribute("method").ToUpper();

                                    while (reader.Read())
                                    {
                                        if (reader.Name == "form" && reader.NodeType == XmlNodeType.EndElement)
                                            break;

                                        if (reader.Name == "input" && reader.NodeType == XmlNodeType.Element)
                                        {
                                            // Hidden and submit inputs are replayed with
                                            // URL-encoded values. Text and password inputs only
                                            // supply field names, and a later input of the same
                                            // type replaces an earlier one.
                                            if (reader.GetAttribute("type") == "hidden" || reader.GetAttribute("type") == "submit")
                                            {
                                                loginData.SubmitData.Add(reader.GetAttribute("name") + "=" + HttpUtility.UrlEncode(reader.GetAttribute("value")));
                                            }
                                            else if (reader.GetAttribute("type") == "text")
                                            {
                                                loginData.UsernameFormId = reader.GetAttribute("name");
                                            }
                                            else if (reader.GetAttribute("type") == "password")
                                            {
                                                loginData.PasswordFormId = reader.GetAttribute("name");
                                            }
                                        }
                                    }

                                    //Found
                                    return loginData;
                                }
                            }

                            formIdx = content.IndexOf("<form", formIdx + 1);
                        }
                    }
                }
            }
            catch (WebException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch (Exception)
            {
                throw new ECException(ECErrorCode.ERR_UNKNOW);
            }

            // Reached when no login_form exists; SendLoginRequest then fails on the null, and
            // Authrorize sees ERR_UNKNOW.
            return null;
        }

        //Login by username and password and get Authorization Page
        AuthorizeRequestMetaData SendLoginRequest(string username, string password, LoginRequestMetaData loginData)
        {
            // Posts the credentials to the login form's action with the saved cookies and
            // referrer. It returns the fields of the form named oauth_authorize_form on the
            // resulting page, or null when that form is absent.
            try
            {
                EOHttpWebRequest request = new EOHttpWebRequest(loginData.SubmitAction);
                request.AllowAutoRedirect = true;
                request.Method = loginData.SubmitMethod;
                request.ContentType = "application/x-www-form-urlencoded";
                request.UserAgent = "Mozilla/4.0";
                request.Referer = _referrerUrl;
                request.Cookie = _cookies;

                StringBuilder sb = new StringBuilder();
                // Body order is username, password, then the replayed pairs, e.g. "u=a&p=b&h=1".
                sb.AppendFormat("{0}={1}", loginData.UsernameFormId, HttpUtility.UrlEncode(username));
                sb.AppendFormat("&{0}={1}", loginData.PasswordFormId, HttpUtility.UrlEncode(password));
                foreach (string item in loginData.SubmitData)
                    sb.AppendFormat("&{0}", item);

                // Counts characters, which matches the bytes written only while the body is ASCII.
                request.ContentLength = sb.Length;

                // The body is written and the stream closed before GetResponse is called.
                StreamWriter writer = new StreamWriter(request.GetRequestStream());
                writer.Write(sb.ToString());
                writer.Flush();
                writer.Close();

                using (EOHttpWebResponse response = request.GetResponse())
                {
                    // Landing on the login action itself with status 200 means the site showed the
                    // login form again, which is taken as wrong credentials.
                    if (response.ResponseUri.ToString() == loginData.SubmitAction && response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        //Username or Password is not correct
                        throw new ECException(ECErrorCode.AUT_PASSWORD);
                    }
                    else
                    {
                        // The cookies and referrer now belong to the logged-in session and are
                        // used by RetrieveUserToken.
                        _cookies = response.Cookie;
                        _referrerUrl = response.ResponseUri.OriginalString;
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            string content = sr.ReadToEnd();

                            int formIdx = content.IndexOf("<form");
                            while (formIdx != -1)
                            {
                                byte[] rb = UTF8Encoding.UTF8.GetBytes(content.Substring(formIdx));
                                MemoryStream ms = new MemoryStream(rb);
                                using (XmlTextReader reader = new XmlTextReader(ms))
                                {
                                    reader.XmlResolver = null;
                                    reader.Read();
                                    if (reader.Name == "form" && reader.NodeType == XmlNodeType.Element && reader.GetAttribute("name") == "oauth_authorize_form")
                                    {
                                        AuthorizeRequestMetaData authData = new AuthorizeRequestMetaData();
                                        authData.SubmitAction = response.ResponseUri.GetLeftPart(UriPartial.Authority).TrimEnd(new char[] { '/' }) + reader.GetAttribute("action");
                                        authData.SubmitMethod = reader.GetAttribute("method").ToUpper();

                                        while (reader.Read())
                                        {
                                            if (reader.Name == "form" && reader.NodeType == XmlNodeType.EndElement)
                                                break;

                                            if (reader.Name == "input" && reader.NodeType == XmlNodeType.Element)
                                            {
                                                // Besides hidden inputs, only the submit button
                                                // named authorize is included, so the post chooses
                                                // that button over any other in the form.
                                                if ((reader.GetAttribute("type") == "hidden"))
                                                {
                                                    authData.SubmitData.Add(reader.GetAttribute("name") + "=" + HttpUtility.UrlEncode(reader.GetAttribute("value")));
                                                }
                                                else if ((reader.GetAttribute("type") == "submit") && (reader.GetAttribute("name") == "authorize"))
                                                {
                                                    authData.SubmitData.Add(reader.GetAttribute("name") + "=" + HttpUtility.UrlEncode(reader.GetAttribute("value")));
                                                }
                                            }
                                        }

                                        return authData;
                                    }
                                }
                                formIdx = content.IndexOf("<form", formIdx + 1);
                            }

                        }
                    }
                }
            }
            catch (ECException)
            {
                // Keeps AUT_PASSWORD rather than letting the general catch turn it into
                // ERR_UNKNOW.
                throw;
            }
            catch (WebException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch (Exception)
            {
                throw new ECException(ECErrorCode.ERR_UNKNOW);
            }

            // Reached when no oauth_authorize_form exists; RetrieveUserToken then fails on the
            // null with ERR_UNKNOW.
            return null;
        }

        /// <summary>
        /// Submits the authorization form and reads the callback parameters from the redirect,
        /// returning them as name=value strings split on '&amp;'.
        /// </summary>
        string[] RetrieveUserToken(AuthorizeRequestMetaData authData)
        {
            try
            {
                EOHttpWebRequest request = new EOHttpWebRequest(authData.SubmitAction);
                // Redirects must not be followed: the answer is a 302 to the non-HTTP CallbackUrl,
                // and only its Location header carries the result.
                request.AllowAutoRedirect = false;
                request.Method = authData.SubmitMethod;
                request.ContentType = "application/x-www-form-urlencoded";
                request.UserAgent = "Mozilla/4.0";
                request.Referer = _referrerUrl;
                request.Cookie = _cookies;

                StringBuilder sb = new StringBuilder();
                // Joins the pairs as "a=1&b=2&" and then trims the final '&'; with no pairs the
                // length is 0, so the removal throws and the call ends as ERR_UNKNOW.
                foreach (string item in authData.SubmitData)
                    sb.AppendFormat("{0}&", item);

                //Remove the trailing '&'
                sb.Remove(sb.Length - 1, 1);

                request.ContentLength = sb.Length;

                StreamWriter writer = new StreamWriter(request.GetRequestStream());
                writer.Write(sb.ToString());
                writer.Flush();
                writer.Close();

                using (EOHttpWebResponse response = request.GetResponse())
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.Found)
                    {
                        string location = response.Headers["Location"];

                        if (location.StartsWith(CallbackUrl + "?"))
                        {
                            location = location.Replace(CallbackUrl + "?", "");
                            return location.Split(new char[] { '&' });
                        }
                    }

                    throw new Exception("Response not right.");
                }
            }
            catch (WebException)
            {
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch (Exception)
            {
                throw new ECException(ECErrorCode.ERR_UNKNOW);
            }
        }


        /// <summary>
        /// Login form as found by RetrieveLoginRequestMethod: absolute action URL, upper-cased
        /// method, the names of the username and password inputs, and name=value pairs ready to
        /// send.
        /// </summary>
        class LoginRequestMetaData
        {
            public string SubmitMethod;
            public string SubmitAction;
            public string UsernameFormId;
            public string PasswordFormId;
            public List<string> SubmitData = new List<string>();
        }

        /// <summary>
        /// Authorization form as found by SendLoginRequest, with the same meaning for action,
        /// method and pairs.
        /// </summary>
        class AuthorizeRequestMetaData
        {
            public string SubmitMethod;
            public string SubmitAction;
            public List<string> SubmitData = new List<string>();
        }
    }
}
