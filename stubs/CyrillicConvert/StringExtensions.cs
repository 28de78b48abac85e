// Stand-in for CyrillicConvert (not served here): Serbian Latin to Cyrillic transliteration, digraphs lj/nj/dž included.
using System;
using System.Text;

namespace CyrillicConvert
{
    public static class StringExtensions
    {
        const string Latin = "abcčćdđefghijklmnoprsštuvzž";
        const string Cyrillic = "абцчћдђефгхијклмнопрсштувзж";
        static readonly string[] Digraphs = { "lj", "nj", "dž" };
        const string DigraphsCyrillic = "љњџ";

        public static string ToSerbianCyrilic(this string text)
        {
            var result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char letter = char.ToLowerInvariant(text[i]);
                int digraph = i + 1 < text.Length ? Array.IndexOf(Digraphs, string.Concat(letter, char.ToLowerInvariant(text[i + 1]))) : -1;
                int single = Latin.IndexOf(letter);
                char converted = digraph >= 0 ? DigraphsCyrillic[digraph] : single >= 0 ? Cyrillic[single] : text[i];
                result.Append(char.IsUpper(text[i]) ? char.ToUpperInvariant(converted) : converted);
                if (digraph >= 0) i++;
            }
            return result.ToString();
        }
    }
}
