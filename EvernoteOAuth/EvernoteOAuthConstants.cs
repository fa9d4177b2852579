/*
 * Holds the two Evernote OAuth endpoints, which are read once, when the class is first used, from
 * a const.ini file next to this assembly, with built-in defaults as fallback. It also holds the
 * fixed OAuth and Evernote parameter names and the application's consumer key and secret.
 */
namespace EvernoteOAuth
{
    static class EvernoteOAuthConstants
    {
        /// <summary>
        /// Static readonly, so a change to const.ini takes effect only in a new process.
        /// </summary>
        public static readonly string RequestUrl = Setting("RequestUrl", "https://www.evernote.com/oauth");
        public static readonly string AuthorizationUrl = Setting("AuthorizationUrl", "https://www.evernote.com/OAuth.action");

        /// <summary>
        /// A value of const.ini beside the connector (section general), else the default.
        /// </summary>
        private static string Setting(string key, string defaultValue)
        {
            CloudUploaderBase.ScriptIO script = new CloudUploaderBase.ScriptIO();
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(EvernoteOAuthConstants).Assembly.Location), "const.ini");
            if (!script.Load(path))
                return defaultValue;
            script.SetDefaultSection("general");
            string value = script.GetStringValue(key);
            return value == "" ? defaultValue : value;
        }

        public const string ConsumerKeyName = "oauth_consumer_key";
        public const string SignatureName = "oauth_signature";
        public const string SignatureMethodName = "oauth_signature_method";
        public const string SignatureMethodValue = "PLAINTEXT";
        public const string TimeStampName = "oauth_timestamp";
        public const string NonceName = "oauth_nonce";
        public const string CallbackName = "oauth_callback";
        public const string TokenName = "oauth_token";
        public const string TokenSecretName = "oauth_token_secret";
        public const string VerifierName = "oauth_verifier";
        public const string EdamNoteUrlName = "edam_noteStoreUrl";
        public const string EdamUserIdName = "edam_userId";

        //Evernote Application KEY
        public const string STConsumerKey = "YOUR_CONSUMER_KEY";
        public const string STConsumerSecret = "YOUR_CONSUMER_SECRET";
    }
}
