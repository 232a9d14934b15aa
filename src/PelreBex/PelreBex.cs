/*
 * Tests whether one integer's set bits are a subset of the other's, either direction.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PelreBex
{
    public class PelreBex
    {
        public static bool CompareFlag(int n1, int n2)
        {
            return (((n1 & unchecked(n2)) == n2) || ((n1 & unchecked(n2)) == n1));

        } // CompareFlag
    }
}
