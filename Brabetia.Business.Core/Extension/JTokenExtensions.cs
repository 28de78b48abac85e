/*
 * Treats a token as empty when it is null, a JSON null, an array or object with no children, or a
 * zero-length string. Whitespace strings and values such as 0 or false count as non-empty.
 */
using Newtonsoft.Json.Linq;

namespace Brabetia.Business.Core.Extension
{
    public static class JTokenExtensions
    {
        public static bool IsNullOrEmpty(this JToken token)
        {
            return (token == null) ||
                   (token.Type == JTokenType.Array && !token.HasValues) ||
                   (token.Type == JTokenType.Object && !token.HasValues) ||
                   (token.Type == JTokenType.String && token.ToString() == string.Empty) ||
                   (token.Type == JTokenType.Null);
        }
    }
}
