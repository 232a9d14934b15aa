using System;
using System.Collections;
using DevExpress.XtraBars.Ribbon;

namespace IsOutlook
{
    public partial class EmailForm : RibbonForm
    {
        internal class EmailAccountEntry : IComparable
        {
            public string name;

            /// <summary>
            /// Lists show the name, or null while it is unset.
            /// </summary>
            public override string ToString()
            {
                return name;
            }

            /// <summary>
            /// Orders by the Convert.ToString result of each side through Comparer.Default, so other
            /// may be any object, not only an entry.
            /// </summary>
            public int CompareTo(object other)
            {
                return Comparer.Default.Compare(Convert.ToString(this), Convert.ToString(other));
            }
        }
    }
}
