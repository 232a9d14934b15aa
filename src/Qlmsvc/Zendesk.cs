using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Qlmsvc
{
    // Client of a Zendesk help desk, as QlmWeb.QlmWebUtils uses it to file a server upgrade request.
    // The help desk is the account the constructor is given (its address, e.g. https://example.zendesk.com);
    // a ticket is filed as an end-user request (Zendesk Requests API, no agent credentials).
    // With no account given, no ticket can be filed: CreateTicket answers -1 and says why.
    public class Zendesk
    {
        private readonly string helpDeskUrl;

        public Zendesk( string helpDeskUrl )
        {
            this.helpDeskUrl = helpDeskUrl;
        }

        public bool IsValidEmail( string email )
        {
            if ( string.IsNullOrWhiteSpace( email ) )
                return false;
            try
            {
                MailAddress address = new MailAddress( email.Trim() );
                return address.Address == email.Trim();
            }
            catch ( FormatException )
            {
                return false;
            }
        }

        // Returns the new ticket's ID, or -1 with the reason in error.
        public long CreateTicket( string email, string subject, string body, string tag, out string error )
        {
            error = string.Empty;
            if ( string.IsNullOrEmpty( helpDeskUrl ) )
            {
                error = "No help desk account is configured.";
                return -1;
            }
            if ( !IsValidEmail( email ) )
            {
                error = "Invalid e-mail address: " + email;
                return -1;
            }
            try
            {
                JObject request = new JObject(
                    new JProperty( "request", new JObject(
                        new JProperty( "requester", new JObject( new JProperty( "name", email ), new JProperty( "email", email ) ) ),
                        new JProperty( "subject", subject ),
                        new JProperty( "comment", new JObject( new JProperty( "body", body ) ) ),
                        new JProperty( "tags", new JArray( tag ) ) ) ) );
                byte[] content = Encoding.UTF8.GetBytes( request.ToString( Formatting.None ) );

                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create( helpDeskUrl.TrimEnd( '/' ) + "/api/v2/requests.json" );
                webRequest.Method = "POST";
                webRequest.ContentType = "application/json";
                webRequest.ContentLength = content.Length;
                using ( Stream stream = webRequest.GetRequestStream() )
                {
                    stream.Write( content, 0, content.Length );
                }
                using ( HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse() )
                using ( StreamReader reader = new StreamReader( response.GetResponseStream() ) )
                {
                    JToken id = JObject.Parse( reader.ReadToEnd() ).SelectToken( "request.id" );
                    if ( id == null )
                    {
                        error = "The help desk did not return a ticket.";
                        return -1;
                    }
                    return id.Value<long>();
                }
            }
            catch ( Exception ex )
            {
                error = ex.Message;
                return -1;
            }
        }
    }
}
