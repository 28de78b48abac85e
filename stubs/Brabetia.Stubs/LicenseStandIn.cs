// Stand-in for the licence server and its sign-in (IdentityHost/ApiHost of LicenseManager): the discovery document is
// served, and every token, licence request and licence validation is refused.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Brabetia.Stubs
{
    public static class LicenseStandIn
    {
        public static void Map(WebApplication app)
        {
            app.MapGet("/.well-known/openid-configuration", (HttpContext context) =>
            {
                var issuer = context.Request.Scheme + "://" + context.Request.Host;
                return Results.Json(new { issuer, token_endpoint = issuer + "/connect/token", jwks_uri = issuer + "/.well-known/jwks" });
            });
            app.MapGet("/.well-known/jwks", () => Results.Json(new { keys = new object[0] }));
            app.MapPost("/connect/token", () => Results.Json(new { error = "invalid_client", error_description = "Licencni server ne izdaje pristup." }, statusCode: 400));
            var refusal = Results.Content("{\"Description\":\"Zahtev nije autorizovan!\"}", "application/json", statusCode: 401);
            app.MapPost("/api/v1/brabetia/license/request/{**rest}", () => refusal);
            app.MapGet("/api/v1/brabetia/license/validate/{**rest}", () => refusal);
        }
    }
}
