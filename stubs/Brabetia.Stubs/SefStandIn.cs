// Stand-in for SEF (the eFaktura API): placeholder until written.
using Microsoft.AspNetCore.Builder;

namespace Brabetia.Stubs
{
    public static class SefStandIn
    {
        public static void Map(WebApplication app, string apiKey) { }
    }
}
