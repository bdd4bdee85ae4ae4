/*
 * Hashes a string with MD5 and returns the 16-byte digest as 32 lowercase hex characters, two
 * digits per byte from the x2 format.
 */
using System.Text;

namespace NORBEDOR
{
    class functionMd5ForPHP
    {
        public static string MD5ForPHP(string pass)
        {
            var result = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.Default.GetBytes(pass));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i<result.Length; i++)
            {
                sb.AppendFormat("{0:x2}", result[i]);
            }
            return sb.ToString();
        }
    }
}
