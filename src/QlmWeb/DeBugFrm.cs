using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QlmWeb
{
    /// <summary>
    /// The components status dialog the web-service options open on a right click (defined nowhere
    /// in the first commit): the console's name and version and each loaded assembly with its version.
    /// </summary>
    public class DeBugFrm : XtraForm
    {
        private ListBox componentsList;

        public DeBugFrm()
        {
            componentsList = new ListBox { Name = "componentsList", Dock = DockStyle.Fill };
            Controls.Add(componentsList);
            Name = "DeBugFrm";
            Text = PelreBex.TelroNex.PRODUCT_NAME;
            ClientSize = new System.Drawing.Size(480, 320);
            StartPosition = FormStartPosition.CenterParent;
            componentsList.Items.Add(PelreBex.TelroNex.PRODUCT_NAME + " " + PelreBex.TelroNex.SOFTWARE_VERSION);
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                System.Reflection.AssemblyName name = assembly.GetName();
                componentsList.Items.Add(name.Name + " " + name.Version);
            }
        }
    }
}
