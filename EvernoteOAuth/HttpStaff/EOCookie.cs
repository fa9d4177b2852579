/*
 * Holds three cookie values, cookieTestValue, JSESSIONID and auth, and carries them from one HTTP
 * exchange to the next. UpdateCookie reads them from a response's Set-Cookie header. AddCookie
 * writes the non-empty ones back onto a request as a Cookie header. The copy constructor gives
 * each request and response its own snapshot, so updating one leaves the others unchanged.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace EvernoteOAuth.HttpStaff
{
    public class EOCookie
    {
        public EOCookie()
        {

        }

        /// <summary>
        /// A null source leaves all three values null.
        /// </summary>
        public EOCookie(EOCookie other)
        {
            if (other == null)
                return;

            if (this == other)
                return;

            cookieTestValue = other.cookieTestValue;
            JSESSIONID = other.JSESSIONID;
            auth = other.auth;
        }

        internal void UpdateCookie(HttpWebResponse response)
        {
            string setCookie = response.Headers[HttpResponseHeader.SetCookie];
            if (string.IsNullOrEmpty(setCookie))
                return;

            // A combined Set-Cookie header joins cookies with commas and attributes with
            // semicolons, so the text is split on ';' and then each piece on ','. For example,
            // "JSESSIONID=abc; Path=/, auth=xyz; Path=/" yields the piece " Path=/, auth=xyz",
            // whose second part gives auth "xyz".
            string[] setCookies = setCookie.Split(';');
            foreach (string cookie in setCookies)
            {
                // Names are matched case-insensitively through ToUpper. The branches are
                // exclusive, so a piece that holds the test cookie never updates the other two.
                if (cookie.ToUpper().Contains("COOKIETESTVALUE"))
                {
                    string[] cookies = cookie.Split(',');
                    foreach (string c in cookies)
                    {
                        if (c.ToUpper().Contains("COOKIETESTVALUE"))
                        {
                            string[] values = c.Split('=');
                            // The value is the text after the first '=' and before any second one.
                            cookieTestValue = values[1];
                        }
                    }
                }
                else if (cookie.ToUpper().Contains("JSESSIONID"))
                {
                    string[] cookies = cookie.Split(',');
                    foreach (string c in cookies)
                    {
                        if (c.ToUpper().Contains("JSESSIONID"))
                        {
                            string[] values = c.Split('=');
                            JSESSIONID = values[1];
                        }
                    }
                }
                else if (cookie.ToUpper().Contains("AUTH"))
                {
                    string[] cookies = cookie.Split(',');
                    foreach (string c in cookies)
                    {
                        // Only the auth cookie itself, not a part such as "Path=/oauth" that merely
                        // contains the letters.
                        if (c.Trim().ToUpper().StartsWith("AUTH="))
                        {
                            // Everything after AUTH= is kept, so an auth value containing '='
                            // stays whole, unlike the other two values.
                            auth = c.Substring(c.ToUpper().IndexOf("AUTH=") + 5);
                        }
                    }
                }
            }
        }


        internal void AddCookie(HttpWebRequest request)
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(cookieTestValue))
                sb.AppendFormat("cookieTestValue={0}; ", cookieTestValue);
            if (!string.IsNullOrEmpty(JSESSIONID))
                sb.AppendFormat("JSESSIONID={0}; ", JSESSIONID);
            if (!string.IsNullOrEmpty(auth))
                sb.AppendFormat("auth={0}; ", auth);

            // If no value is set, no Cookie header is added.
            if (sb.Length == 0)
                return;

            // Each entry ends in "; ", so trailing spaces and semicolons are trimmed; with only
            // JSESSIONID=abc set, the header is "JSESSIONID=abc".
            string str = sb.ToString().TrimEnd(new char[] { ' ', ';' });
            request.Headers.Add(HttpRequestHeader.Cookie, str);

        }

        private string cookieTestValue;
        private string JSESSIONID;
        private string auth;
    }
}
