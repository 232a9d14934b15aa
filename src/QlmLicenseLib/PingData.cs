/*
 * Public fields pairing a web service URL with its response and server date.
 */
using System;

namespace QlmLicenseLib
{
    public class PingData
    {
        public string webServiceUrl;
        public string response;
        public DateTime serverDate;
        public PingData()
        {
        }
    }
}
