/*
 * Provides two static helpers. One pulls an encrypted key, customer details and error messages out
 * of a QuickLicense XML reply. The other performs a plain HTTP GET and returns the body as text.
 * Neither throws: failures come back as an empty string, and GetResponseFromURL also reports the
 * exception message through strError.
 */
using System;
using System.Xml;
using System.Collections;
using System.Net;
using System.IO;

namespace QlmLicenseLib
{
  /// <summary>
  /// Summary description for License.
  /// </summary>
  public class IsLicense
  {
    public IsLicense()
    {
    }

    /// <summary>
    /// Returns the EncryptedKey text, or an empty string if it is absent or the XML cannot be
    /// parsed. Each ref field is overwritten only when its node exists, so callers' prior values
    /// survive. Each Error node is appended to strErrors followed by the two characters backslash
    /// and n, since the verbatim literal does not produce a newline.
    /// </summary>
    public static string ExtractKey(string strXmlFragment, ref string userCompany, ref string userFullName, ref string userEmail, ref string strErrors)
    {
      string strBase64XMLKey = string.Empty;
      try
      {
        XmlDocument doc = new XmlDocument();
        // With no resolver, DTDs and external references in the fragment are not fetched.
        doc.XmlResolver = null;
        doc.LoadXml(strXmlFragment);

        XmlNode nodeLicense = doc.SelectSingleNode("QuickLicense/EncryptedKey");
        if (nodeLicense != null) strBase64XMLKey = nodeLicense.InnerText;

        nodeLicense = doc.SelectSingleNode("QuickLicense/Company/Value");
        if (nodeLicense != null) userCompany = nodeLicense.InnerText;

        nodeLicense = doc.SelectSingleNode("QuickLicense/FullName/Value");
        if (nodeLicense != null) userFullName = nodeLicense.InnerText;

        nodeLicense = doc.SelectSingleNode("QuickLicense/Email/Value");
        if (nodeLicense != null) userEmail = nodeLicense.InnerText;

        IEnumerator errorNodes = doc.SelectNodes("QuickLicense/Errors/Error").GetEnumerator();
        errorNodes.Reset();
        while (errorNodes.MoveNext())
        {
          XmlNode node = (XmlNode)errorNodes.Current;
          strErrors = strErrors + node.InnerText + @"\n";
        }
      }
      catch (Exception)
      {
      }

      return strBase64XMLKey;
    }

    public static string GetResponseFromURL(
        string strURL
        , out string strError)
    {
      string strResponse;
      // An empty user name selects the branch that sends no credentials.
      strResponse = GetResponseFromURL(strURL
          , string.Empty, string.Empty,string.Empty
          , out strError);
      return strResponse;
    }

    public static string GetResponseFromURL(
          string strURL
      , string user, string pwd, string domain
      , out string strError
        )
    {
      IWebProxy proxy = null ;
      NetworkCredential credential = null;

      string strResponse = string.Empty;
      strError = string.Empty;

      HttpWebResponse HttpWResp = null;
      try
      {
        HttpWebRequest HttpWReq = (HttpWebRequest)WebRequest.Create(strURL);
        // Both branches use an empty proxy, so the request goes directly to the host regardless of
        // system proxy settings. Only a non-empty user adds network credentials.
        if (user.Length>0)
        {
          credential = new NetworkCredential(user, pwd, domain);
          proxy = GlobalProxySelection.GetEmptyWebProxy();
          HttpWReq.Proxy = proxy;
          HttpWReq.Credentials = credential;
        }
        else
        {
          proxy = GlobalProxySelection.GetEmptyWebProxy();
          HttpWReq.Proxy = proxy;
        }
        
        HttpWResp = (HttpWebResponse)HttpWReq.GetResponse();
        if (HttpWResp != null)
        {
          // The body is decoded with the platform default encoding, not the charset the server
          // declares.
          StreamReader myStreamReader = new StreamReader(HttpWResp.GetResponseStream(), System.Text.Encoding.Default);
          strResponse = myStreamReader.ReadToEnd();
          myStreamReader.Close();
        }
 
      }
      catch (System.Net.WebException ex)
      {
        // GetResponse also throws WebException for non-success HTTP statuses. In every error case
        // the message is returned and strResponse stays empty.
        strError = ex.Message;
      }
      catch (System.Exception ex)
      {
        strError = ex.Message; 
      }
      finally
      {
        // Closing the response releases the connection even when reading failed.
        if (HttpWResp != null)
          HttpWResp.Close();
      }
      return strResponse;
    }
 
  }
}
