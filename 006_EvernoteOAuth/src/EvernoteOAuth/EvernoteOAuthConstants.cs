namespace EvernoteOAuth
{
    /// <summary>
    /// Parameter names follow OAuth 1.0 spelling and must match the service exactly. The edam_
    /// names arrive with the access token.
    /// </summary>
    static class EvernoteOAuthConstants
    {
        /// <summary>
        /// One endpoint serves both the temporary token request and the access token exchange.
        /// </summary>
        public const string RequestUrl = "https://www.evernote.com/oauth";
        public const string AuthorizationUrl = "https://www.evernote.com/OAuth.action";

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
        /// <summary>
        /// The secret is sent as the PLAINTEXT signature with '&amp;' appended.
        /// </summary>
        public const string STConsumerSecret = "YOUR_CONSUMER_SECRET";
    }
}
