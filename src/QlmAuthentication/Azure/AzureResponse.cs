/*
 * Holds three strings from an Azure sign-in: the user name, the environment and the access token.
 * Each is a plain get/set property with no checks, so any of them may be null.
 */
using System;

namespace QlmAuthentication.Azure
{
    public class AzureResponse
    {
        private string m_Username;
        private string m_Environment;
        private string m_AccessToken;

        public string Username
        {
            get { return m_Username; }
            set { m_Username = value; }
        }

        public string Environment
        {
            get { return m_Environment; }
            set { m_Environment = value; }
        }

        public string AccessToken
        {
            get { return m_AccessToken; }
            set { m_AccessToken = value; }
        }
    }
}
