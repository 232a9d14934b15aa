/*
 * Wraps the generated SOAP client and maps Url, Credentials and Timeout properties onto its WCF
 * endpoint address, client credentials and channel operation timeout.
 */
using System;
using System.Net;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ComponentModel;
namespace QlmLicenseLib.QlmWebService
{
    [ToolboxItem(false)]
    public class QlmService : QlmAspService.QlmServiceSoapClient
    {
        public QlmService(EndpointConfiguration endpointConfiguration) : base(endpointConfiguration)
        {
            
        }

        public QlmService(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {

        }

        /// <summary>
        /// Setting Url swaps in a new EndpointAddress, and reading it returns the current address
        /// as a string.
        /// </summary>
        public string Url { get => this.Endpoint.Address.ToString(); set => this.Endpoint.Address = new EndpointAddress(value); }

        public NetworkCredential Credentials 
        { 
            set
            {
                // The user name is built by formatting Domain and UserName with a table string,
                // and a null value throws before anything is assigned.
                this.ClientCredentials.UserName.UserName = string.Format(StringTable.GetString2(592793), value.Domain, value.UserName);
                this.ClientCredentials.UserName.Password = value.Password;
            }
        }

        public IWebProxy Proxy { set {  } }

        /// <summary>
        /// The value is read as milliseconds, so 30000 sets a 30-second operation timeout on the
        /// inner channel.
        /// </summary>
        public int Timeout { set => this.InnerChannel.OperationTimeout = TimeSpan.FromMilliseconds(value); }
    }
}
