/*
 * Plain data holder for a device's caption, type, description and identifier, each a get/set
 * property over its own private field with no checks.
 */
using System.Net.NetworkInformation;
using System.Management;
using QlmLicenseLib;

namespace QlmLicenseLib
{
  internal class WmiDeviceInfo
  {
    private string caption;
    public string Caption { get { return caption; } set { caption = value; } }
    private string type;
    public string DeviceType { get { return type; } set { type = value; } }
    private string description;
    public string Description { get { return description; } set { description = value; } }
    private string identifier;
    public string Identifier { get { return identifier; } set { identifier = value; } }
  }
}
