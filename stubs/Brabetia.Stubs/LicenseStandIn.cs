// Stand-in placeholder until written.
using Microsoft.AspNetCore.Builder;

namespace Brabetia.Stubs
{
    public static class LicenseStandIn
    {
        public static void Map(WebApplication app) { }
    }
}
