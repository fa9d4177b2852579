/*
 * Encrypts and decrypts strings with Rijndael under a key derived from the configured product key.
 * EncodeString returns the Base64 ciphertext and the Base64 IV joined by '&', which is the form
 * DecodeString splits and reverses. Either method returns an empty string on any failure.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using CloudUploaderBase;

namespace CloudUploaderManager
{
    public class SecurityHelper : ISecurityHelper
    {
        private RijndaelManaged _cryptor = new RijndaelManaged();

        public SecurityHelper()
        {
            IConfiguration cfg = ServiceManager.GetConfiguration();

            // With no configuration registered, the cryptor keeps its own default key.
            if (cfg != null)
            {
                // Hyphens are removed and the first 16 characters kept, so
                // ABCD-EFGH-IJKL-MNOP-QRST becomes ABCDEFGHIJKLMNOP, which is 16 ASCII bytes and a
                // 128-bit key; a key shorter than 16 characters makes Substring throw from the
                // constructor.
                string productKey = cfg.ProductKey;

                string[] strArray = productKey.Split(new char[] { '-' });  
                StringBuilder tmp = new StringBuilder();  
                foreach (string s in strArray)
                {
                    tmp.Append(s);
                }
                string tempKey = tmp.ToString();        
                string finalKey = tempKey.ToUpper().Substring(0,16);
                
                _cryptor.Key = Encoding.UTF8.GetBytes(finalKey);
            }
        }
        public string DecodeString(string str)
        {
            try
            {
                // Base64 never contains '&', so s[0] is the ciphertext and s[1] the IV; a missing
                // part, bad Base64 or a wrong key ends in the catch.
                string[] s = str.Split(new char[] { '&' });

                byte[] srcBytes = Convert.FromBase64String(s[0]);

                ICryptoTransform iDe = _cryptor.CreateDecryptor(_cryptor.Key, Convert.FromBase64String(s[1]));

                byte[] targetBytes = iDe.TransformFinalBlock(srcBytes, 0, srcBytes.Length);

                return Encoding.UTF8.GetString(targetBytes);
            }
            catch
            {
                return string.Empty;
            }
        }

        public string EncodeString(string str)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(str);

                // A new IV for each value, so equal values do not give equal ciphertexts.
                _cryptor.GenerateIV();
                ICryptoTransform iE = _cryptor.CreateEncryptor();

                byte [] temp = iE.TransformFinalBlock(bytes,0, bytes.Length);

                string str1 = Convert.ToBase64String(temp);

                string str2 = Convert.ToBase64String(_cryptor.IV);

                return str1 + "&" + str2;					
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
