/*
 * Obtains Evernote OAuth access for a user in three legs. It requests a temporary token signed
 * with PLAINTEXT, then sends the owner to the authorization URL carrying that token through
 * IOwnerAuthorization. It then exchanges the callback parameters for the user token and note store
 * URL. The exchange runs in the UrlVisited handler attached in the constructor, which stores its
 * result in _noteParams. GetUserAuthorization only returns that field after Authrorize comes back,
 * so the listener must raise the event before Authrorize returns. Network failures surface as
 * ECException with CNT_NETWORKERROR, malformed replies as CNT_VERSIONERROR and anything else as
 * ERR_UNKNOW.
 */
using System;
using System.Net;
using System.Text;
using System.Web;
using System.IO;
using System.Security.Cryptography;

using EvernoteConnectorLib;

namespace EvernoteOAuth
{
    public class EvernoteAuthorize
    {
        private IUrlListeningService _urlListening;
        private IOwnerAuthorization _ownerAuth;
        /// <summary>
        /// Written only by the UrlVisited handler; it stays null until a callback has been
        /// exchanged and keeps the last result across calls.
        /// </summary>
        private EvernoteNoteAccessParam _noteParams;

        public EvernoteAuthorize(IUrlListeningService url, IOwnerAuthorization auth)
        {
            _urlListening = url;
            _ownerAuth = auth;

            // The exchange runs on whatever thread raises the event, and an ECException thrown by
            // GetTokenCredential propagates back out through the raiser's call.
            _urlListening.UrlVisited += (s, e) => _noteParams = GetTokenCredential(e.Params);
        }

        /// <summary>
        /// If Authrorize returns without the event having fired, the result is null on the first
        /// call, or on later calls whatever an earlier exchange left behind.
        /// </summary>
        public EvernoteNoteAccessParam GetUserAuthorization()
        {
            OAuthToken token = GetTemporaryCredential(_urlListening.CallbackUrl);
            // The temporary token is appended as received, still in its form-encoded state, giving
            // the authorization URL, "?oauth_token=" and then the token.
            string url = EvernoteOAuthConstants.AuthorizationUrl + "?" + EvernoteOAuthConstants.TokenName + "=" + token.Token;

            _ownerAuth.Authrorize(url);

            return _noteParams;
        }

        /// <summary>
        /// Whole seconds since the Unix epoch in UTC, with the fraction dropped: 1000000.9 seconds
        /// becomes "1000000".
        /// </summary>
        private static string GetTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            ulong iep = (ulong)ts.TotalSeconds;

            return iep.ToString();
        }

        /// <summary>
        /// Builds a 16-character lowercase nonce from cryptographic random bytes, one letter per
        /// byte: byte 27 gives 27 % 26 = 1, 'A' + 1 = 'B', lowered to 'b'.
        /// </summary>
        private static string GetNonce()
        {
            StringBuilder sb = new StringBuilder();
            byte[] randomBytes = new byte[16];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(randomBytes);
            }
            for (int i = 0; i < 16; ++i)
            {
                char c = (char)('A' + randomBytes[i] % 26);
                sb.Append(c);
            }

            return sb.ToString().ToLower();
        }

        /// <summary>
        /// First leg: posts an empty request whose OAuth parameters all travel in the Authorization
        /// header, and parses the form-encoded reply into a temporary token.
        /// </summary>
        private OAuthToken GetTemporaryCredential(string callbackUrl)
        {
            try
            {
                //Get Request
                HttpWebRequest getTempTokenRequest = (HttpWebRequest)WebRequest.Create(EvernoteOAuthConstants.RequestUrl);
                getTempTokenRequest.Method = "POST";
                getTempTokenRequest.KeepAlive = false;
                // The POST has no body; Mono sends no Content-Length for it unless told.
                getTempTokenRequest.ContentLength = 0;

                //Set Authorization Header
                StringBuilder sb = new StringBuilder();
                sb.Append("OAuth realm=\"BrivaLix\",");
                sb.AppendFormat("{0}=\"{1}\",", EvernoteOAuthConstants.ConsumerKeyName, HttpUtility.UrlEncode(EvernoteOAuthConstants.STConsumerKey));
                // A PLAINTEXT signature is the consumer secret, '&' and an empty token secret; a
                // secret "abc" is sent as UrlEncode("abc&") = "abc%26".
                sb.AppendFormat("{0}=\"{1}\",", EvernoteOAuthConstants.SignatureName, HttpUtility.UrlEncode(EvernoteOAuthConstants.STConsumerSecret + "&"));
                sb.AppendFormat("{0}=\"{1}\",", EvernoteOAuthConstants.SignatureMethodName, EvernoteOAuthConstants.SignatureMethodValue);
                sb.AppendFormat("{0}=\"{1}\",", EvernoteOAuthConstants.TimeStampName, GetTimeStamp());
                sb.AppendFormat("{0}=\"{1}\",", EvernoteOAuthConstants.NonceName, GetNonce());
                sb.AppendFormat("{0}=\"{1}\"", EvernoteOAuthConstants.CallbackName, HttpUtility.UrlEncode(callbackUrl));

                getTempTokenRequest.Headers[HttpRequestHeader.Authorization] = sb.ToString();

                //Get Response Data
                using (HttpWebResponse response = (HttpWebResponse)getTempTokenRequest.GetResponse())
                {
                    //Build Temp Token
                    if (response.StatusCode.Equals(HttpStatusCode.OK))
                    {
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            string content = sr.ReadToEnd();
                            // The body is split into name=value pairs; exactly three are required,
                            // and any other count is reported as CNT_VERSIONERROR.
                            string[] result = content.Split(new char[] { '&' });

                            if (result.Length != 3)
                                throw new ECException(ECErrorCode.CNT_VERSIONERROR);

                            OAuthToken token = new OAuthToken();
                            foreach (string item in result)
                            {
                                // A pair with no '=' leaves r with one element, so r[1] throws and
                                // the general catch turns it into ERR_UNKNOW. Values are kept as
                                // received, without URL-decoding.
                                string[] r = item.Split(new char[] { '=' });
                                if (r[0] == EvernoteOAuthConstants.TokenName)
                                    token.Token = r[1];
                                if (r[0] == EvernoteOAuthConstants.TokenSecretName)
                                    token.Secret = r[1];
                            }

                            // The token secret may be absent here; only a missing or empty token
                            // fails.
                            if (string.IsNullOrEmpty(token.Token))
                                throw new ECException(ECErrorCode.CNT_VERSIONERROR);

                            return token;
                        }
                    }
                    else
                        throw new WebException("Failed to get temporary credential. Response=" + response.StatusCode);
                }
            }
            catch (ECException)
            {
                // Keeps the code chosen above instead of letting the general catch turn it into
                // ERR_UNKNOW.
                throw;
            }
            catch (WebException)
            {
                // Also catches the WebException thrown above for a non-OK status, and the one
                // HttpWebRequest raises for error statuses, so both end as CNT_NETWORKERROR.
                throw new ECException(ECErrorCode.CNT_NETWORKERROR);
            }
            catch (Exception)
            {
                throw new ECException(ECErrorCode.ERR_UNKNOW);
            }
        }

        /// <summary>
        /// Second leg: sends the callback's name=value pairs as extra Authorization header
        /// parameters, along with the consumer key, PLAINTEXT signature, timestamp and nonce. It
        /// then reads the user token, note store URL and user id from the reply.
        /// </summary>
        private EvernoteNoteAccessParam GetTokenCredential(string[] authParams)
        {
            try
            {
                //Get Request
                HttpWebRequest getTokenRequest = (HttpWebRequest)WebRequest.Create(EvernoteOAuthConstants.RequestUrl);
                getTokenRequest.Method = "POST";
                getTokenRequest.KeepAlive = false;
                // The POST has no body; Mono sends no Content-Length for it unless told.
                getTokenRequest.ContentLength = 0;

                //Set Authorization Header
                StringBuilder sb = new StringBuilder();
                sb.Append("OAuth realm=\"BrivaLix\",");
                // Each callback pair is copied verbatim, without encoding, so it must already be
                // in header-ready form; a pair without '=' makes kv[1] throw and ends as
                // ERR_UNKNOW.
                foreach (string param in authParams)
                {
                    string[] kv = param.Split(new char[] { '=' });
                    sb.AppendFormat("{0}=\"{1}\",", kv[0], kv[1]);
                }

                sb.AppendFormat("{0}=\"{1}\",", EvernoteOAuthConstants.ConsumerKeyName, HttpUtility.UrlEncode(EvernoteOAuthConstants.STConsumerKey));
                sb.AppendFormat("{0}=\"{1}\",", EvernoteOAuthConstants.SignatureName, HttpUtility.UrlEncode(EvernoteOAuthConstants.STConsumerSecret + "&"));
                sb.AppendFormat("{0}=\"{1}\",", EvernoteOAuthConstants.SignatureMethodName, EvernoteOAuthConstants.SignatureMethodValue);
                sb.AppendFormat("{0}=\"{1}\",", EvernoteOAuthConstants.TimeStampName, GetTimeStamp());
                sb.AppendFormat("{0}=\"{1}\"", EvernoteOAuthConstants.NonceName, GetNonce());

                getTokenRequest.Headers[HttpRequestHeader.Authorization] = sb.ToString();

                //Get Response
                using (HttpWebResponse response = (HttpWebResponse)getTokenRequest.GetResponse())
                {
                    if (response.StatusCode.Equals(HttpStatusCode.OK))
                    {
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            string content = sr.ReadToEnd();
                            string[] result = content.Split(new char[] { '&' });

                            EvernoteNoteAccessParam param = new EvernoteNoteAccessParam();
                            // Unknown names are ignored and known values are URL-decoded; a
                            // repeated name keeps its last value.
                            foreach (string item in result)
                            {
                                string[] r = item.Split(new char[] { '=' });
                                if (r[0] == EvernoteOAuthConstants.TokenName)
                                    param.UserToken = HttpUtility.UrlDecode(r[1]);
                                if (r[0] == EvernoteOAuthConstants.EdamNoteUrlName)
                                    param.NoteStroreUrl = HttpUtility.UrlDecode(r[1]);
                                if (r[0] == EvernoteOAuthConstants.EdamUserIdName)
                                    param.UserId = HttpUtility.UrlDecode(r[1]);
                            }

                            // The user id may be missing, but a reply without a token or note
                            // store URL counts as CNT_VERSIONERROR.
                            if (string.IsNullOrEmpty(param.UserToken) || string.IsNullOrEmpty(param.NoteStroreUrl))
                                throw new ECException(ECErrorCode.CNT_VERSIONERROR);

                            return param;
                        }
                    }
                    else
                        throw new WebException("Failed to get token credential. Response=" + response.StatusCode);
                }
            }
            catch (ECException)
            {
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
        }
    }

    /// <summary>
    /// Temporary credential from the first leg; only Token is read afterwards, to build the
    /// authorization URL.
    /// </summary>
    class OAuthToken
    {
        public string Token;
        public string Secret;
    }
}
