/*
 * Defines a plain mutable holder for four credential strings, with no validation or behaviour of
 * its own; every property may stay null.
 */
using System.IO;
using System.Net;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Http;
using MimeKit;
using Newtonsoft.Json;
using HtmlAgilityPack;
using static System.Net.WebRequestMethods;
using File = System.IO.File;

namespace PelreBex
{
    public class GmailCredentials
    {
        /// <summary>
        /// The snake_case property names let Newtonsoft.Json bind identically named JSON keys by
        /// default, without attributes.
        /// </summary>
        public string client_email { get; set; }
        public string private_key { get; set; }
        public string client_id { get; set; }
        public string client_secret { get; set; }
    }
}
