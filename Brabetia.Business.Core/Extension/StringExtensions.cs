/*
 * Helpers that turn display text into names for markup or links. Two nearly identical chains of
 * replacements turn Serbian Latin letters into ASCII and strip punctuation. The XML variant keeps
 * spaces and case, while the URL variant turns spaces into hyphens and lowercases the result. The
 * other two helpers parse text to a nullable int and shorten long company names for a header. The
 * replacement methods call instance methods on their input, so a null string throws.
 */
namespace Brabetia.Business.Core.Extension
{
    public static class StringExtensions
    {
        public static string ToXmlSafeName(this string invalue)
        {
            // Steps run in order and each sees the previous output; "A-B & C" first becomes "A_B &
            // C", and then & maps to a hyphen, giving "A_B - C".
            invalue = invalue.Replace("#", "");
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
            invalue = invalue.Replace("-", "_");
            invalue = invalue.Replace(",", "");
            invalue = invalue.Replace("+", "");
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
            invalue = invalue.Replace("/", "");
            invalue = invalue.Replace("“", "");
            invalue = invalue.Replace("”", "");
            invalue = invalue.Replace("'", "");
            invalue = invalue.Replace((char)34, '\0');  // "
            invalue = invalue.Replace(((char)132).ToString(), "");
            invalue = invalue.Replace(((char)145).ToString(), "");
            invalue = invalue.Replace(((char)146).ToString(), "");
            invalue = invalue.Replace(((char)147).ToString(), "");
            invalue = invalue.Replace(((char)148).ToString(), "");
            return invalue;
        }

        public static string ToUrlFriendlyName(this string invalue)
        {
            invalue = invalue.Replace("#", "");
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
            invalue = invalue.Replace("-", "_");
            // Hyphens were already turned into underscores above, so the hyphens added here and
            // for & survive. The double space is handled first so it gives a single hyphen: "Novi
            // Sad" ends as "novi-sad", not "novi--sad".
            invalue = invalue.Replace("  ", "-");
            invalue = invalue.Replace(" ", "-");
            invalue = invalue.Replace(",", "");
            invalue = invalue.Replace("+", "");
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
            invalue = invalue.Replace("/", "");
            invalue = invalue.Replace("“", "");
            invalue = invalue.Replace("”", "");
            invalue = invalue.Replace("'", "");
            invalue = invalue.Replace((char)34, '\0');  // "
            invalue = invalue.Replace(((char)132).ToString(), "");
            invalue = invalue.Replace(((char)145).ToString(), "");
            invalue = invalue.Replace(((char)146).ToString(), "");
            invalue = invalue.Replace(((char)147).ToString(), "");
            invalue = invalue.Replace(((char)148).ToString(), "");
            // Lowercasing runs last, after transliteration, so "Čačak" ends as "cacak".
            return invalue.ToLower();
        }

        public static int? ToNullableInt(this string s)
        {
            int i;
            // int.TryParse fails on null, empty, non-numeric or out-of-range text such as
            // "3000000000", and each of those yields null rather than 0.
            if (int.TryParse(s, out i)) return i;
            return null;
        }

        public static string ToFitHeader(this string companyName)
        {
            // For null the lifted comparison is false, so null falls through to the empty-string
            // branch below, while "" has length 0 and is returned here.
            if (companyName?.Length <= 38)
            {
                return companyName;
            }

            // A 40-character name keeps its first 38 characters and gains "...", for 41 characters
            // in all.
            return string.IsNullOrEmpty(companyName) ? "" : companyName.Substring(0, 38) + "...";
        }
    }
}
