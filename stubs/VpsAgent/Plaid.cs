// Stand-in for Plaid's API (https://sandbox.plaid.com): the two calls of 004's StripeService, which
// joins its PlaidEndpoint setting with the path. Tokens are derived from the request by hashing.
using System.Collections.Concurrent;

/// <summary>
/// Answers Plaid's token-exchange and Stripe bank-token calls, hashing request fields into tokens
/// and recording which client owns each access token.
/// </summary>
static class Plaid
{
    static readonly ConcurrentDictionary<string, string> accessTokens = new(); // access token -> client_id

    static IResult Error(string code, string message) =>
        Results.BadRequest(new { error_type = "INVALID_INPUT", error_code = code, error_message = message });

    public static void MapPlaid(this WebApplication app)
    {
        // {client_id, secret, public_token} -> {access_token, item_id, request_id}
        app.MapPost("/item/public_token/exchange", async (HttpRequest req) =>
        {
            var body = await Body.Read(req);
            string clientId = body.Get("client_id"), secret = body.Get("secret"), publicToken = body.Get("public_token");
            if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(secret))
                return Error("INVALID_API_KEYS", "client_id and secret are required");
            if (string.IsNullOrEmpty(publicToken))
                return Error("INVALID_PUBLIC_TOKEN", "public_token is required");
            // Any nonempty client_id, secret and public_token are accepted here, unlike Plaid,
            // which rejects unknown keys and public tokens it did not issue.
            var hash = Body.Hash(secret, clientId + "|" + publicToken);
            var accessToken = "access-sandbox-" + hash[..32];
            accessTokens[accessToken] = clientId;
            return Results.Ok(new { access_token = accessToken, item_id = hash[32..], request_id = Guid.NewGuid().ToString("N")[..15] });
        });

        // {client_id, secret, access_token, account_id} -> {stripe_bank_account_token, request_id}
        app.MapPost("/processor/stripe/bank_account_token/create", async (HttpRequest req) =>
        {
            var body = await Body.Read(req);
            string clientId = body.Get("client_id"), secret = body.Get("secret"), accessToken = body.Get("access_token"), accountId = body.Get("account_id");
            if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(secret))
                return Error("INVALID_API_KEYS", "client_id and secret are required");
            if (accessToken == null || !accessTokens.TryGetValue(accessToken, out var owner) || owner != clientId)
                return Error("INVALID_ACCESS_TOKEN", "access_token was not issued to this client");
            if (string.IsNullOrEmpty(accountId))
                return Error("INVALID_ACCOUNT_ID", "account_id is required");
            return Results.Ok(new { stripe_bank_account_token = "btok_" + Body.Hash(secret, accessToken + "|" + accountId)[..24], request_id = Guid.NewGuid().ToString("N")[..15] });
        });
    }
}
