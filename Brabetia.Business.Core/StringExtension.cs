/*
 * Two string helpers: a SHA-1 based fingerprint and a conversion of free text into a lowercase,
 * hyphenated identifier.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Brabetia.Business.Core
{
    public static class StringExtension
    {

        /// <summary>
        /// Hashes the input's UTF-8 bytes with SHA-1 and returns the 20 digest bytes read back as
        /// UTF-8 text, not hex, so the same input always gives the same string. A null input
        /// throws.
        /// </summary>
        public static string GetHashedTime(this string creationTime)
        {
            var codedBytes = Encoding.UTF8.GetBytes(creationTime);
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            var theMd5hashedBytes = sha1.ComputeHash(codedBytes);
            return Encoding.UTF8.GetString(theMd5hashedBytes);
        }

        /// <summary>
        /// Maps š, đ, ž, č, ć and their capitals to plain lowercase letters, with đ becoming "dj".
        /// Spaces, '&amp;' and '/' become '-', the listed punctuation and code points are removed,
        /// and the result is lowercased with the current culture. For example, "Čista voda d.o.o."
        /// gives "cista-voda-doo" and "A &amp; B" gives "a---b". A null input throws on the first
        /// Replace.
        /// </summary>
        public static string ConvertToNameId(this string invalue)
        {
            invalue = invalue.Replace('š', 's');
            invalue = invalue.Replace("Š", "s");
            invalue = invalue.Replace("đ", "dj");
            invalue = invalue.Replace("Đ", "dj");
            invalue = invalue.Replace("ž", "z");
            invalue = invalue.Replace("Ž", "z");
            invalue = invalue.Replace("č", "c");
            invalue = invalue.Replace("Č", "c");
            invalue = invalue.Replace("ć", "c");
            invalue = invalue.Replace("Ć", "c");

            invalue = invalue.Replace(" ", "-");
            invalue = invalue.Replace(",", "");
            invalue = invalue.Replace(".", "");
            invalue = invalue.Replace("&", "-");
            invalue = invalue.Replace("'", "");
            invalue = invalue.Replace("?", "");
            invalue = invalue.Replace("!", "");
            invalue = invalue.Replace(":", "");
            invalue = invalue.Replace("„", "");
            invalue = invalue.Replace("(", "");
            invalue = invalue.Replace(")", "");
            invalue = invalue.Replace("\"", "");
            invalue = invalue.Replace("“", "");
            invalue = invalue.Replace("”", "");
            invalue = invalue.Replace("'", "");
            invalue = invalue.Replace("/", "-");
            invalue = invalue.Replace('"', (char)0);
            invalue = invalue.Replace(((char)0x84).ToString(), ""); // komplikovana viseznacna banana navodnik!?
            invalue = invalue.Replace(((char)0x91).ToString(), ""); // komplikovana viseznacna banana navodnik!?
            invalue = invalue.Replace(((char)0x92).ToString(), ""); // komplikovana viseznacna banana apostrof!?
            invalue = invalue.Replace(((char)0x93).ToString(), ""); // komplikovana viseznacna banana navodnik!?
            invalue = invalue.Replace(((char)0x94).ToString(), ""); // komplikovana viseznacna banana navodnik!?

            return invalue.ToLower();
        }
    }
}
