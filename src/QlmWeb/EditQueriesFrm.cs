using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmServerUtils;

namespace QlmWeb
{
    /// <summary>
    /// The key list's saved searches (ManageKeysFrm "edit searches"): a copy of the connection's
    /// queries to rename, change or delete; on OK the caller takes queriesMgr in place of its own.
    /// </summary>
    public class EditQueriesFrm : XtraForm
    {
        public IsQueriesMgr queriesMgr;

        private readonly ListBox queryList = new ListBox();
        private readonly TextEdit nameEdit = new TextEdit();
        private readonly TextEdit tableEdit = new TextEdit();
        private readonly MemoEdit sqlEdit = new MemoEdit();
        private readonly SimpleButton deleteButton = new SimpleButton();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();
        private IsQuery editedQuery;

        public EditQueriesFrm(QlmWebUtils webUtils)
        {
            // The dialog edits its own IsQueriesMgr built from the connection's, so Cancel leaves
            // the connection's queries unchanged.
            queriesMgr = new IsQueriesMgr(null, webUtils.DataConnection.queriesMgr);
            ClientSize = new Size(560, 330);
            StartPosition = FormStartPosition.CenterParent;
            queryList.Name = "queryList";
            queryList.Bounds = new Rectangle(12, 12, 200, 270);
            queryList.SelectedIndexChanged += OnQuerySelected;
            nameEdit.Name = "nameEdit";
            nameEdit.Bounds = new Rectangle(224, 12, 324, 22);
            tableEdit.Name = "tableEdit";
            tableEdit.Bounds = new Rectangle(224, 42, 324, 22);
            sqlEdit.Name = "sqlEdit";
            sqlEdit.Bounds = new Rectangle(224, 72, 324, 210);
            deleteButton.Name = "deleteButton";
            deleteButton.Bounds = new Rectangle(12, 294, 90, 24);
            deleteButton.Click += OnDeleteClick;
            okButton.Name = "okButton";
            okButton.Bounds = new Rectangle(362, 294, 90, 24);
            // okButton has no DialogResult because OnOkClick sets it only after every query passes
            // the name check. Until then the form stays open.
            okButton.Click += OnOkClick;
            cancelButton.Name = "cancelButton";
            cancelButton.Bounds = new Rectangle(458, 294, 90, 24);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { queryList, nameEdit, tableEdit, sqlEdit, deleteButton, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            FillList();
        }

        private void FillList()
        {
            queryList.Items.Clear();
            foreach (IsQuery query in queriesMgr.Queries)
            {
                queryList.Items.Add(query);
            }
            if (queryList.Items.Count > 0)
            {
                // Selecting the first entry fires OnQuerySelected, which fills the editors. With
                // an empty list nothing is selected.
                queryList.SelectedIndex = 0;
            }
        }

        /// <summary>The edits of the query shown go back into it before another is shown.</summary>
        private void StoreEdits()
        {
            if (editedQuery != null)
            {
                editedQuery.Name = nameEdit.Text;
                editedQuery.Table = tableEdit.Text;
                editedQuery.Sql = sqlEdit.Text;
            }
        }

        private void OnQuerySelected(object sender, EventArgs e)
        {
            // The edits of the query being left are saved before editedQuery moves on; otherwise
            // switching queries would drop them.
            StoreEdits();
            editedQuery = queryList.SelectedItem as IsQuery;
            nameEdit.Text = editedQuery?.Name ?? string.Empty;
            tableEdit.Text = editedQuery?.Table ?? string.Empty;
            sqlEdit.Text = editedQuery?.Sql ?? string.Empty;
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (queryList.SelectedItem is IsQuery query)
            {
                // Cleared first, so the StoreEdits run by the selection changes in FillList does
                // not write the editors' text into the removed query.
                editedQuery = null;
                queriesMgr.RemoveQuery(query);
                FillList();
            }
        }

        /// <summary>Every query keeps a name.</summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            // The shown query is stored first, so a name just cleared in the editor is caught by
            // the check below.
            StoreEdits();
            foreach (IsQuery query in queriesMgr.Queries)
            {
                if (string.IsNullOrEmpty(query.Name))
                {
                    // Selecting the unnamed query loads it into the editors, and the form stays
                    // open until it has a name.
                    queryList.SelectedItem = query;
                    nameEdit.Focus();
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
