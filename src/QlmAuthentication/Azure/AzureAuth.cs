/*
 * Signs a user in against an Azure tenant with MSAL and calls Microsoft Graph with the resulting
 * bearer token. InitializeAuth builds one public client application and stores it in a static
 * field, so every instance shares it. It must run, either directly or through the two-argument
 * constructor, before Authenticate or Logout. Authenticate tries the cached account silently,
 * falls back to an interactive account picker, and copies the account name, environment and token
 * into an AzureResponse.
 */
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QlmAuthentication.Azure;

public class AzureAuth
{
    #pragma warning disable CS8632
    #region Properties

    private string _AzureClientId;
    public string AzureClientId
    {
        get { return _AzureClientId; }
        set { _AzureClientId = value; }
    }


    private string _AzureTenant;
    public string AzureTenant
    {
        get { return _AzureTenant; }
        set { _AzureTenant = value; }
    }


    internal string graphApiEndpoint = "https://graph.microsoft.com/v1.0/me";

    public string AzureGraphAPIEndpoint
    {
        get { return graphApiEndpoint; }
        set { graphApiEndpoint = value; }
    }

    /// <summary>
    /// Scopes sent with every token request; User.Read covers reading the signed-in user's own
    /// profile at the /me endpoint.
    /// </summary>
    private string[] _azureScopes = { "User.Read" };

    #endregion

    #region Methods

    public AzureAuth()
    {
        
    }

    public AzureAuth(string azureClientId, string azureTenant) 
    { 
        // Both values are stored before InitializeAuth, because the builder reads them back
        // through the properties.
        _AzureClientId = azureClientId;
        _AzureTenant = azureTenant;
        InitializeAuth();
    }


    public async Task<AzureResponse> Authenticate()
    {
        AzureResponse response = new AzureResponse();
        IPublicClientApplication publicClient = clientApp;

        IEnumerable<IAccount> accounts = await publicClient.GetAccountsAsync();
        AuthenticationResult authResult = null;
        // With an empty cache this is null, so the silent call throws MsalUiRequiredException and
        // the interactive branch runs.
        IAccount account = accounts.FirstOrDefault();


        try
        {
            authResult = await publicClient
                .AcquireTokenSilent(_azureScopes, account)
                .ExecuteAsync();
        }
        catch (MsalUiRequiredException ex)
        {
            _ = ex;
            try
            {
                authResult = await publicClient
                    .AcquireTokenInteractive(_azureScopes)
                    .WithAccount(accounts.FirstOrDefault())
                    .WithPrompt(Microsoft.Identity.Client.Prompt.SelectAccount)
                    .ExecuteAsync();
            }
            catch (MsalException)
            {
                // Failure is signalled by null rather than an empty response, so callers must
                // check for it.
                return null;
            }
        }
        catch (Exception)
        {
            return null;
        }


        if (authResult != null)
        {
            string content = await GetHttpContentWithToken(AzureGraphAPIEndpoint, authResult.AccessToken);

            response.Username = authResult.Account.Username;

            response.Environment = authResult.Account.Environment;

            response.AccessToken = authResult.AccessToken;
        }

        // If both token calls succeed, the response carries the account name, environment and
        // access token.
        return response;

    }
    #endregion

    #region Methods for the account

    public async Task<AzureResponse> GetUserDetails(string accessToken)
    {
        AzureResponse response = new AzureResponse();
        string content = GetHttpContentWithToken(graphApiEndpoint, accessToken).Result;
        try
        {
            // A missing key makes the indexer return null, so ToString throws and the catch keeps
            // whatever was assigned before.
            var jsonContent = JsonObject.Parse(content);
            response.Username = jsonContent["displayName"].ToString();
            response.Username = jsonContent["mail"].ToString();

        }
        catch(Exception ex)
        {
            Console.WriteLine(ex.Message);
        }

        return response;        
    }

    private static IPublicClientApplication clientApp; 
    public void InitializeAuth()
    {
        // Each call replaces the shared client, so the most recent client id and tenant apply to
        // every instance.
        clientApp = PublicClientApplicationBuilder
            .Create(AzureClientId)
            .WithDefaultRedirectUri()
            .WithAuthority(AzureCloudInstance.AzurePublic, AzureTenant, true)
            .Build();

        TokenCacheSerializer.EnableSerialization(clientApp.UserTokenCache);
    }

    public async Task<string> GetHttpContentWithToken(string url, string token)
    {
        HttpClient httpClient = new();
       
        try
        {
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

            HttpResponseMessage response = httpClient.SendAsync(request).GetAwaiter().GetResult();

            var content = await response.Content.ReadAsStringAsync();

            return content;
        }
        catch (Exception ex)
        {
            // On any failure the exception text is returned in place of the body, so a caller
            // cannot tell an error from content by type alone.
            return ex.ToString();
        }
    }

    public async Task<bool> Logout()
    {
        IEnumerable<IAccount> accounts = await clientApp.GetAccountsAsync();
        // With no cached account there is nothing to remove, and that still counts as a successful
        // logout.
        if (accounts.Any())
        {
            try
            {
                await clientApp.RemoveAsync(accounts.FirstOrDefault());
                return true;
            }
            catch (MsalException)
            {
                return false;
            }
        }
        return true;
    }

    #endregion
    #pragma warning restore CS8632

}
