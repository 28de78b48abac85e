// Stand-in placeholder until written.
using System.Collections.Specialized;

namespace Brabetia.Stubs
{
    public static class MailStandIn
    {
        public static void Start(NameValueCollection settings) { }
    }
}
