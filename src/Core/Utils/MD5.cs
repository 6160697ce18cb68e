using System.Text;

namespace Assets.Scripts.Core.Utils
{
    /// <summary>
    /// MD5 digests for request signatures.
    /// </summary>
    public static class MD5
    {
        /// <summary>
        /// The MD5 of the text's UTF-8 bytes as 32 lowercase hex digits.
        /// </summary>
        public static string GetMd5String(string text)
        {
            byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty));
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
