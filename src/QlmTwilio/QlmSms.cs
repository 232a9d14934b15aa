using System;
using Twilio.Clients;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

namespace QlmTwilio
{
    /// <summary>
    /// Sends a text message through a Twilio account: the account's SID and auth token sign the request,
    /// TrialPhoneNumber (the account's Twilio number) is the sender.
    /// </summary>
    public class QlmSms
    {
        private readonly string accountSid;
        private readonly string authToken;

        public QlmSms(string accountSid, string authToken)
        {
            this.accountSid = accountSid;
            this.authToken = authToken;
        }

        /// <summary>The account's Twilio number the message is sent from.</summary>
        public string TrialPhoneNumber { get; set; }

        /// <summary>
        /// Sends text to the mobile number. True when Twilio accepted the message (sid is its id); false with
        /// Twilio's error message otherwise.
        /// </summary>
        public bool SendSms(string mobile, string text, out string sid, out string errorMessage)
        {
            sid = string.Empty;
            errorMessage = string.Empty;
            try
            {
                TwilioRestClient client = new TwilioRestClient(accountSid, authToken);
                MessageResource message = MessageResource.Create(to: new PhoneNumber(mobile), from: new PhoneNumber(TrialPhoneNumber),
                    body: text, client: client);
                sid = message.Sid;
                if (message.ErrorCode != null)
                {
                    errorMessage = message.ErrorMessage;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
    }
}
