/*
 * Holds an email profile's name, which is also its display text.
 */
using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace IsOutlook
{
public class IsEmailProfile
{
public string name;
public override string ToString()
{
return name;
}
}
}
