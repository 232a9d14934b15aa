using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{
    /// <summary>
    /// Edits a product's licence binding per feature, the value QlmLicense.LicenseBindingPerFeature reads:
    /// entries "featureSet:featureId:BindingName" separated by ';', "-1:-1:BindingName" being the binding of a
    /// key with none of the listed features. One row for the product itself (the default) and one per feature;
    /// a row left without a binding writes no entry. The protect-application wizard shows it in a popup editor.
    /// </summary>
    public class LicenseBindingPerFeatureFrm : UserControl
    {
        private readonly Label captionLabel;
        private readonly DataGridView bindingsGrid;
        private readonly DataGridViewComboBoxColumn bindingColumn;

        public LicenseBindingPerFeatureFrm(string caption, QlmProduct product)
        {
            captionLabel = new Label { Dock = DockStyle.Top, Text = caption, AutoSize = false, Height = 20 };
            bindingsGrid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            bindingsGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "featureColumn", ReadOnly = true });
            bindingColumn = new DataGridViewComboBoxColumn { Name = "bindingColumn" };
            // The empty first item is how a row shows "no binding". Value skips such rows, so they
            // write no entry.
            bindingColumn.Items.Add(string.Empty);
            foreach (string binding in Enum.GetNames(typeof(ELicenseBinding)))
            {
                // None is not offered, so no entry is ever written with None as its binding. The
                // empty item stands for it instead.
                if (binding != ELicenseBinding.None.ToString())
                    bindingColumn.Items.Add(binding);
            }
            bindingsGrid.Columns.Add(bindingColumn);

            // The product row is keyed -1:-1, the default entry. It is added even for a null
            // product, with an empty name.
            AddRow(product != null ? product.Name : string.Empty, -1, -1);
            if (product != null)
            {
                foreach (QlmFeatureInfo feature in product.Features)
                    AddRow(feature.Name, feature.Set, feature.Id);
            }

            Controls.Add(bindingsGrid);
            Controls.Add(captionLabel);
        }

        private void AddRow(string name, int featureSet, int featureId)
        {
            int index = bindingsGrid.Rows.Add(name, string.Empty);
            // Tag holds (featureSet, featureId), and both Value accessors cast it back unchecked,
            // so every row must get one here.
            bindingsGrid.Rows[index].Tag = new KeyValuePair<int, int>(featureSet, featureId);
        }

        /// <summary>The bindings as QlmLicense.LicenseBindingPerFeature reads them.</summary>
        public string Value
        {
            get
            {
                // Commits a combo choice still being edited; without this the last pick would be
                // missed.
                bindingsGrid.EndEdit();
                List<string> entries = new List<string>();
                foreach (DataGridViewRow row in bindingsGrid.Rows)
                {
                    string binding = Convert.ToString(row.Cells[1].Value);
                    if (string.IsNullOrEmpty(binding))
                        continue;
                    KeyValuePair<int, int> feature = (KeyValuePair<int, int>)row.Tag;
                    // Example: set 1, id 3 gives "1:3:BindingName", and rows join as
                    // "-1:-1:A;1:3:B".
                    entries.Add(string.Format("{0}:{1}:{2}", feature.Key, feature.Value, binding));
                }
                return string.Join(";", entries);
            }
            set
            {
                // Clearing first means any row the new value does not name ends up without a
                // binding.
                foreach (DataGridViewRow row in bindingsGrid.Rows)
                    row.Cells[1].Value = string.Empty;
                foreach (string entry in (value ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = entry.Split(':');
                    int featureSet, featureId;
                    // Entries with fewer than three parts, non-numeric ids or a binding not in the
                    // column (None included) are skipped silently. Parts after the third are
                    // ignored.
                    if (parts.Length < 3 || !int.TryParse(parts[0], out featureSet) || !int.TryParse(parts[1], out featureId)
                        || !bindingColumn.Items.Contains(parts[2]))
                        continue;
                    // An entry for a feature with no row is dropped. If two entries name the same
                    // row, the later one wins.
                    DataGridViewRow row = bindingsGrid.Rows.Cast<DataGridViewRow>().FirstOrDefault(
                        r => ((KeyValuePair<int, int>)r.Tag).Key == featureSet && ((KeyValuePair<int, int>)r.Tag).Value == featureId);
                    if (row != null)
                        row.Cells[1].Value = parts[2];
                }
            }
        }
    }
}
