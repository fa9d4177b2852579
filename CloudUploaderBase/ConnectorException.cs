/*
 * Wraps a failure in a ConnectorErrorCodes value and builds the exception message from a resource
 * string looked up by that code. The public constructor takes only the code and passes a null
 * inner exception to the internal one, which also keeps a caught exception.
 */
using System;

namespace CloudUploaderBase
{
    /// <summary>
    /// 実行時例外が発生した場合に使用する特殊なスロー基本クラス
    /// </summary>
    public class ConnectorException : Exception
    {
        /// <summary>
        /// 固有のエラーコード
        /// </summary>
        private ConnectorErrorCodes _errorCode;
        
        #region プロパティ
        /// <summary>
        /// 固有のエラーコードを取得します
        /// </summary>
        public ConnectorErrorCodes ErrorCode
        {
            get { return _errorCode; }
            // The private setter means the code can only be set during construction.
            private set { _errorCode = value; }
        }
        #endregion
        
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="errorCode">固有のエラーコード</param>
        public ConnectorException(ConnectorErrorCodes errorCode) : this(errorCode, null){
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="errorCode">固有のエラーコード</param>
        /// <param name="innerException">発生した例外</param>
        internal ConnectorException(ConnectorErrorCodes errorCode, Exception innerException) : 
            base(GetErrorMessage(errorCode), innerException){
            // The message has already been fixed by the base constructor, so this only records the
            // code for callers to read.
            ErrorCode = errorCode;
        }
        #endregion

        /// <summary>
        /// エラーメッセージを割り当てます
        /// </summary>
        /// <param name="errorCode">固有のエラーコード</param>
        public static string GetErrorMessage(ConnectorErrorCodes errorCode)
        {
            // The lookup key is the enum member's name, so renaming a ConnectorErrorCodes member
            // also changes which resource entry is read.
            return CloudUploaderBase.Resources.CloudUploaderBaseResource.GetString(errorCode.ToString());
        }
    }
}
