// Stand-in for Google.Apis.Gmail.v1, the client of the Gmail web service: only the members src/PelreBex/SoGmailApi.cs calls.
// The service is a real Google.Apis client service (it takes the caller's credential), but Gmail cannot be
// reached from here, so sending throws GoogleApiException (service unavailable), the error path SoGmailApi handles.
using System.Collections.Generic;
using System.Net;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Services;

namespace Google.Apis.Gmail.v1
{
    public class GmailService : BaseClientService
    {
        public GmailService(Initializer initializer) : base(initializer)
        {
            Users = new UsersResource(this);
        }

        public override string Name => "gmail";
        public override string BaseUri => "https://gmail.googleapis.com/";
        public override string BasePath => "";
        public override IList<string> Features => new string[0];

        public virtual UsersResource Users { get; }

        /// <summary>The OAuth scopes the service asks for.</summary>
        public static class Scope
        {
            /// <summary>Send mail on the user's behalf.</summary>
            public const string GmailSend = "https://www.googleapis.com/auth/gmail.send";
        }
    }

    public class UsersResource
    {
        public UsersResource(GmailService service)
        {
            Messages = new MessagesResource(service);
        }

        public virtual MessagesResource Messages { get; }

        public class MessagesResource
        {
            private readonly GmailService service;

            public MessagesResource(GmailService service)
            {
                this.service = service;
            }

            /// <summary>Sends the message (its Raw form) from the mailbox userId ("me": the signed-in user).</summary>
            public virtual SendRequest Send(Message body, string userId)
            {
                return new SendRequest(service, body, userId);
            }

            public class SendRequest
            {
                private readonly GmailService service;

                public SendRequest(GmailService service, Message body, string userId)
                {
                    this.service = service;
                    Body = body;
                    UserId = userId;
                }

                public virtual string UserId { get; }
                public Message Body { get; }

                /// <summary>Gmail cannot be reached from here: the send fails as unavailable.</summary>
                public Message Execute()
                {
                    throw new GoogleApiException(service.Name, string.Format("users/{0}/messages/send: the Gmail service is not available.", UserId))
                    {
                        HttpStatusCode = HttpStatusCode.ServiceUnavailable
                    };
                }
            }
        }
    }
}

namespace Google.Apis.Gmail.v1.Data
{
    /// <summary>A mail message; Raw is the whole RFC 2822 message in base64url.</summary>
    public class Message
    {
        public virtual string Raw { get; set; }
        public virtual IList<string> LabelIds { get; set; }
    }
}
