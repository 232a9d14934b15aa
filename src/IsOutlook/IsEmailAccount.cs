/*
 * Holds an email account's name and ID, and shows the name as its text.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
namespace IsOutlook
{
public class IsEmailAccount
{
public string name;
public string accountID;
public override string ToString()
{
return name;
}
}
}
