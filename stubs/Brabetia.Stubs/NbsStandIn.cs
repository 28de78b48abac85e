// Stand-in placeholder until written.
using Microsoft.AspNetCore.Builder;

namespace Brabetia.Stubs
{
    public static class NbsStandIn
    {
        public static void Map(WebApplication app) { }
    }
}
