using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using QlmAuthentication.Facebook;
using System;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QlmControls.Authentication
{
    /// <summary>
    /// Implements OAuth Implicit Grant authentication for Windows Forms applications using WebView2.
    /// Facebook no longer supports WebBrowser-based OAuth login, so this implementation uses Microsoft Edge WebView2
    /// and intercepts the authorization redirect to extract the access token from the URL fragment.
    /// </summary>
    public static class FacebookAuthenticatorFrm
    {
        #region Private Fields
        /// <summary>
        /// Shared HttpClient instance used to validate access tokens against the Facebook Graph API.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// Store of cookies associated with the WebView2 instance used for Facebook authentication.
        /// </summary>
        private static CoreWebView2CookieManager _cookieManager;

        /// <summary>
        /// Access token of the current Facebook login.
        /// </summary>
        private static string FacebookAccessToken { get; set; }

        #endregion

        #region Public Methods
        /// <summary>
        /// Performs OAuth Implicit Grant authentication using a WebView2-based login form.
        /// Builds the Facebook authorization URL, intercepts the redirect to the specified redirect URI,
        /// extracts the access token from the URL fragment, and returns the validated <see cref="FacebookResponse"/>.
        /// </summary>
        /// <param name="facebookAppId">The Facebook App ID registered for the application.</param>
        /// <param name="extendedPermissions">
        /// Comma-separated list of Facebook permissions requested during login (for example: <c>email,public_profile</c>).
        /// </param>
        /// <param name="redirectUri">
        /// The redirect URI used by the OAuth flow and expected to appear after successful authorization.
        /// If <c>null</c> or empty, the method uses <c>https://www.facebook.com/connect/login_success.html</c>.
        /// </param>
        /// <returns>
        /// A task representing the asynchronous operation.
        /// The task result contains a <see cref="FacebookResponse"/> if authentication succeeds;
        /// otherwise <c>null</c> when authentication fails or validation does not succeed.
        /// </returns>
        public static async Task<FacebookResponse> AuthenticateAsync(string facebookAppId, string extendedPermissions = "email", string redirectUri = null)
        {
            if (string.IsNullOrWhiteSpace(facebookAppId))
                throw new ArgumentException("Facebook App Id must not be empty.", nameof(facebookAppId));

            try
            {
                // Both null and empty values fall back to the default success page. Whitespace is
                // passed through unchanged.
                if (string.IsNullOrEmpty(redirectUri))
                    redirectUri = "https://www.facebook.com/connect/login_success.html";

                // Any failure, including cancellation, makes the public method return null. The
                // only exception that escapes is the one for a blank App Id.
                return await AuthenticateAsync(BuildAuthorizationUrl(facebookAppId, extendedPermissions, redirectUri), redirectUri);
            }
            catch (TaskCanceledException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Displays a modal authentication form using WebView2, navigates to the provided OAuth URL,
        /// and monitors navigation until the configured redirect URI is reached.
        /// When redirect succeeds, the access token is extracted from the URL fragment and validated
        /// with the Facebook Graph API before returning the final <see cref="FacebookResponse"/>.
        /// </summary>
        /// <param name="authUrl">The full Facebook OAuth authorization URL to load in WebView2.</param>
        /// <param name="redirectUri">
        /// The redirect URI used to detect successful completion of the OAuth flow.
        /// </param>
        /// <returns>
        /// A task representing the asynchronous login operation.
        /// The task result contains a <see cref="FacebookResponse"/> if login succeeds;
        /// otherwise <c>null</c> if the user closes the window or authentication does not complete successfully.
        /// </returns>
        private static async Task<FacebookResponse> AuthenticateAsync(string authUrl, string redirectUri)
        {
            var tcs = new TaskCompletionSource<FacebookResponse>();

            var form = new Form
            {
                Text = "Facebook Login",
                StartPosition = FormStartPosition.CenterScreen,
                Width = 500,
                Height = 600
            };

            var webView = new WebView2
            {
                Dock = DockStyle.Fill
            };

            // This flag is set once the redirect is seen. It stops later navigations from being
            // processed again. It also keeps FormClosed from setting a null result while the
            // profile request is still running or after a result is set.
            bool isCompleted = false;

            form.FormClosed += (s, e) =>
            {
                // This runs when the user closes the window before the redirect arrives. It also
                // runs after a failed start-up. In that case TrySetResult does nothing, because an
                // exception is already set.
                if (!isCompleted)
                    tcs.TrySetResult(null);
            };

            webView.NavigationStarting += async (s, e) =>
            {
                if (isCompleted)
                    return;

                string uri = e.Uri;

                // This is a case-insensitive prefix match. A redirect that carries extra query
                // text after the configured URI still counts as completion.
                if (uri == null || !uri.StartsWith(redirectUri, StringComparison.OrdinalIgnoreCase))
                    return;

                isCompleted = true;
                // Cancelling stops WebView2 from loading the redirect page. It has to be set
                // before the first await in this handler, because the event arguments are read
                // when the handler yields.
                e.Cancel = true;

                try
                {
                    // Uri.Fragment keeps the leading '#', which GetAccessTokenFromFragment
                    // removes.
                    string fragment = new Uri(uri).Fragment;

                    if (!string.IsNullOrEmpty(fragment))
                    {
                        string accessToken = GetAccessTokenFromFragment(fragment);

                        if (!string.IsNullOrEmpty(accessToken))
                        {
                            FacebookResponse response = await FacebookLoginCliAsync(accessToken);

                            // FacebookLoginCliAsync returns null for a blank token and after an
                            // HTTP or parsing failure, so the token is stored only on success.
                            if (response != null)
                            {
                                FacebookAccessToken = accessToken;
                                response.AccessToken = accessToken;
                            }

                            tcs.TrySetResult(response);
                        }
                        else
                        {
                            tcs.TrySetResult(null);
                        }
                    }
                    else
                    {
                        tcs.TrySetResult(null);
                    }
                }
                catch (Exception)
                {
                    tcs.TrySetResult(null);
                }
                finally
                {
                    // Closing here ends ShowDialog. isCompleted is already true, so FormClosed
                    // leaves the result set above untouched.
                    if (!form.IsDisposed)
                        form.Close();
                }
            };

            form.Shown += async (s, e) =>
            {
                try
                {
                    await webView.EnsureCoreWebView2Async();

                    // The manager is kept in a static field so that Logout can clear the same
                    // WebView2 profile's cookies after this form is gone.
                    _cookieManager = webView.CoreWebView2.CookieManager;

                    // Clear cookies before each login attempt to prevent previous user reuse.
                    var allCookies = await _cookieManager.GetCookiesAsync(null);

                    // Deleting every cookie first means a session left by an earlier user does not
                    // sign in automatically.
                    foreach (var cookie in allCookies)
                        _cookieManager.DeleteCookie(cookie);

                    webView.Source = new Uri(authUrl);
                }
                catch (Exception ex)
                {
                    // This faults the task instead of returning null. The public AuthenticateAsync
                    // catches the exception and turns it into null.
                    tcs.TrySetException(ex);
                    form.Close();
                }
            };

            form.Controls.Add(webView);
            // ShowDialog blocks until the form closes. Its message loop keeps the async WebView2
            // handlers running, and every exit path sets tcs before or during closing.
            form.ShowDialog();

            // By the time the dialog returns, the task is normally already complete.
            return await tcs.Task;
        }

        /// <summary>
        /// Extracts the <c>access_token</c> value from a URL fragment.
        /// </summary>
        /// <param name="fragment">The URL fragment or query string containing OAuth response parameters.</param>
        /// <returns>
        /// The extracted access token if present and valid; otherwise <c>null</c>.
        /// </returns>
        private static string GetAccessTokenFromFragment(string fragment)
        {
            if (fragment.StartsWith("#"))
                fragment = fragment.Substring(1);

            // Fragments longer than 4096 characters are rejected before they are split.
            if (fragment.Length > 4096)
                return null;

            string[] parameters = fragment.Split('&');

            for (int i = 0; i < parameters.Length; i++)
            {
                // A parameter whose value holds a raw '=' splits into more than two parts. Such a
                // parameter is skipped, so its token is never returned.
                string[] parts = parameters[i].Split('=');

                if (parts.Length == 2 && string.Equals(parts[0], "access_token"))
                {
                    string token = Uri.UnescapeDataString(parts[1]);

                    if (token.Length > 512)
                        return null;

                    return token;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the Facebook OAuth authorization URL for the implicit grant flow.
        /// </summary>
        /// <param name="facebookAppId">The Facebook App ID registered for the application.</param>
        /// <param name="extendedPermissions">Comma-separated list of requested permissions.</param>
        /// <param name="redirectUri">The redirect URI of the OAuth flow.</param>
        /// <returns>The authorization URL.</returns>
        private static string BuildAuthorizationUrl(string facebookAppId, string extendedPermissions, string redirectUri)
        {
            // A blank permission list falls back to requesting only "email".
            string grantType = string.IsNullOrWhiteSpace(extendedPermissions) ? "email" : extendedPermissions;

            return $"https://www.facebook.com/v24.0/dialog/oauth?response_type=token" +
                $"&display=popup" +
                $"&client_id={facebookAppId}" +
                $"&scope={Uri.EscapeDataString(grantType)}" +
                $"&redirect_uri={Uri.EscapeDataString(redirectUri)}";
        }

        /// <summary>
        /// Validates a Facebook access token by querying the Facebook Graph API
        /// (<c>/me?fields=id,name,first_name,last_name,email</c>) and mapping the result to a
        /// <see cref="FacebookResponse"/> instance.
        /// </summary>
        /// <param name="accessToken">The Facebook access token to validate and use for the profile request.</param>
        /// <returns>
        /// A task representing the asynchronous validation operation.
        /// The task result contains the <see cref="FacebookResponse"/>, populated when the request succeeds;
        /// <c>null</c> if no access token is given or the profile request fails.
        /// </returns>
        private static async Task<FacebookResponse> FacebookLoginCliAsync(string accessToken)
        {
            if (string.IsNullOrWhiteSpace(accessToken))
            {
                return null;
            }

            var response = new FacebookResponse();

            try
            {
                var request = new HttpRequestMessage(
                    HttpMethod.Get,
                    "https://graph.facebook.com/v15.0/me?fields=id,name,first_name,last_name,email");

                // The token goes in a bearer header rather than the query string, so it does not
                // appear in the request URL.
                request.Headers.Add("Authorization", "Bearer " + accessToken);

                var httpResponse = await _httpClient.SendAsync(request);

                if (httpResponse.IsSuccessStatusCode)
                {
                    string responseBodyAsText = await httpResponse.Content.ReadAsStringAsync();

                    var json = JsonSerializer.Deserialize<JsonElement>(responseBodyAsText);

                    response.Id = GetString(json, "id");
                    response.Name = GetString(json, "name");
                    response.Firstname = GetString(json, "first_name");
                    response.Lastname = GetString(json, "last_name");
                    response.Mail = GetString(json, "email");

                    if (!string.IsNullOrEmpty(response.Id))
                    {
                        // An Id of "123" gives "fid-123-code". The code stays null when no id is
                        // returned.
                        response.Codecompany = string.Format("fid-{0}-code", response.Id);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            // This is null when the status is not a success code or no id was returned.
            return string.IsNullOrEmpty(response.Id) ? null : response;
        }

        static string GetString(JsonElement element, string propertyName)
        {
            // JsonElement.GetString throws InvalidOperationException when the property is not a
            // JSON string or null. That exception reaches the catch in FacebookLoginCliAsync.
            if (element.TryGetProperty(propertyName, out var prop))
                return prop.GetString();

            return null;
        }

        /// <summary>
        /// Logs out of Facebook by sending a logout request with the current access token
        /// and clearing the cookies of the authentication WebView2 instance.
        /// </summary>
        /// <returns>
        /// A task representing the asynchronous logout operation.
        /// </returns>
        public static async System.Threading.Tasks.Task Logout()
        {
            // The remote logout request is sent only when a login in this process stored a token.
            if (!string.IsNullOrEmpty(FacebookAccessToken))
            {
                try
                {
                    // Clear the facebook persistent cookies
                    HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, "https://www.facebook.com/logout.php");
                    requestMessage.Headers.Add("Authorization", "Bearer " + FacebookAccessToken);
                    HttpResponseMessage responseMessage = await _httpClient.SendAsync(requestMessage);
                }
                catch (Exception ex)
                {
                }
            }

            // This is null until a login form has initialised WebView2, so only local cookies from
            // an earlier login can be cleared.
            if (_cookieManager != null)
            {
                // Clear the local WebView2 cookies
                try
                {
                    var cookies = await _cookieManager.GetCookiesAsync(null);

                    foreach (var cookie in cookies)
                    {
                        _cookieManager.DeleteCookie(cookie);
                    }
                }
                catch (Exception ex)
                {
                }
            }

            // The token is cleared even when the remote request or the cookie removal failed.
            FacebookAccessToken = null;
        }
        #endregion
    }
}
