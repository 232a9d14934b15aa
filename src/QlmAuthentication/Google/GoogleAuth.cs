using System;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;

namespace QlmAuthentication.Google
{
    /// <summary>
    /// Google sign-in for desktop applications: the OAuth authorization-code flow in the user's
    /// browser (Google.Apis.Auth), then the e-mail of the signed-in account from the OpenID
    /// user-info endpoint.
    /// </summary>
    public static class GoogleAuth
    {
        private const string UserInfoEndpoint = "https://openidconnect.googleapis.com/v1/userinfo";

        private static readonly HttpClient httpClient = new HttpClient();

        /// <summary>
        /// Text collected during the last attempt, shown with the error when sign-in fails.
        /// </summary>
        public static StringBuilder outputResult = new StringBuilder();

        public static async Task<GoogleResponse> Authenticate(string clientId, SecureString clientSecret, string authorizationEndpoint)
        {
            // Static and shared by every call, so it holds only the latest attempt; overlapping
            // calls would mix their text.
            outputResult.Clear();
            var initializer = new AuthorizationCodeFlow.Initializer(
                string.IsNullOrEmpty(authorizationEndpoint) ? GoogleAuthConsts.OidcAuthorizationUrl : authorizationEndpoint, GoogleAuthConsts.OidcTokenUrl);
            // ClientSecrets takes a plain string, so the SecureString is unwrapped here and the
            // secret exists as an ordinary string from this point on.
            initializer.ClientSecrets = new ClientSecrets { ClientId = clientId, ClientSecret = new System.Net.NetworkCredential(string.Empty, clientSecret).Password };
            // The "email" scope is what lets the user-info endpoint return the email and
            // email_verified claims read below.
            initializer.Scopes = new[] { "openid", "email" };

            var flow = new AuthorizationCodeFlow(initializer);
            var app = new AuthorizationCodeInstalledApp(flow, new LocalServerCodeReceiver());
            // A fresh random user id per call keeps each attempt apart from credentials stored
            // under any other id.
            UserCredential credential = await app.AuthorizeAsync(Guid.NewGuid().ToString(), CancellationToken.None);

            var response = new GoogleResponse { access_token = credential.Token.AccessToken };
            using (var request = new HttpRequestMessage(HttpMethod.Get, UserInfoEndpoint))
            {
                request.Headers.Add("Authorization", "Bearer " + response.access_token);
                using (HttpResponseMessage answer = await httpClient.SendAsync(request))
                {
                    string body = await answer.Content.ReadAsStringAsync();
                    // Appended before the status check, so a failed request leaves the endpoint's
                    // error body here.
                    outputResult.Append(body);
                    // On a non-success status the response still carries the access token, but
                    // email stays null and email_verified stays at its default.
                    if (answer.IsSuccessStatusCode)
                    {
                        JsonElement json = JsonSerializer.Deserialize<JsonElement>(body);
                        if (json.TryGetProperty("email", out JsonElement email))
                            response.email = email.GetString();
                        if (json.TryGetProperty("email_verified", out JsonElement verified))
                            response.email_verified = verified.ValueKind == JsonValueKind.True;
                    }
                }
            }
            return response;
        }
    }
}
