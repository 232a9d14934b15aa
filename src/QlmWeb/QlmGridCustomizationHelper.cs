/*
 * Saves and restores named layouts for a DevExpress grid view as files in a per-user folder, and
 * can add a layout picker, a save button and a delete button to a ribbon status bar. Each saved
 * layout is two files sharing one name: a ".gr" file with the view's XML layout and a ".states"
 * file listing expanded group rows by a key-column value and group level. The constructor does all
 * setup: it resolves and creates the folder, builds the status bar items, fills the picker from
 * the ".gr" files and applies the default layout if one is named. Picking a name restores its
 * layout and then re-expands its saved groups, while saving writes both files and refreshes the
 * picker.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using QlmLicenseLib;
using System.IO;

namespace QlmWeb
{
    /// <summary>
    /// The picker's current text is the shared selected layout name that the save prompt, delete,
    /// restore and LastLayout all read.
    /// </summary>
    public class QlmGridCustomizationHelper
    {
        private GridControl gridControl;
        private GridView gridView;
        private RibbonStatusBar ribbonStatusBar;
        /// <summary>
        /// Stays null when no status bar is passed, and cboLayouts_selectedItem then falls back to
        /// defaultCustomization.
        /// </summary>
        private BarEditItem cboLayouts;
        private RepositoryItemComboBox repItemCboLayouts;
        private BarButtonItem btnSaveCurrent;
        private BarButtonItem btnDelete;
        private string defaultCustomization;
        /// <summary>
        /// Starts as PelreBex.TelroNex.UserDir, and the constructor swaps in a subfolder when
        /// saveFolder is given; every layout file is read from and written to this folder.
        /// </summary>
        private string customizationPath = PelreBex.TelroNex.UserDir;
        /// <summary>
        /// Field name of the column whose cell values identify expanded groups in the ".states"
        /// file.
        /// </summary>
        private string keyFieldName;

        public QlmGridCustomizationHelper(GridControl gridControl, RibbonStatusBar ribbonStatusBar, string saveFolder, string keyFieldName, string defaultCustomization)
        {
            this.gridControl = gridControl;
            this.defaultCustomization = defaultCustomization;
            this.ribbonStatusBar = ribbonStatusBar;
            this.keyFieldName = keyFieldName;
            gridView = this.gridControl.DefaultView as GridView;

            // For example, saveFolder "Orders" gives UserDir\Orders, while null or "" keeps
            // UserDir itself.
            if (!string.IsNullOrEmpty(saveFolder))
            {
                customizationPath = Path.Combine(PelreBex.TelroNex.UserDir, saveFolder);
            }
            // Created up front so the later Directory.GetFiles call and the file writes find an
            // existing folder.
            if (!Directory.Exists(customizationPath))
            {
                Directory.CreateDirectory(customizationPath);
            }

            // The picker is built before include_DefaultCustomization runs, so the default name
            // can be shown as selected there.
            include_AddOnsStatusBar_Layouts();
            include_AddOnsStatusBar_Saves();
            include_AddOnsStatusBar_Delete();

            if ((defaultCustomization != null) && (defaultCustomization != ""))
            {
                include_DefaultCustomization();
            }
        }

        /// <summary>
        /// Builds the picker only when a status bar was supplied, and changing its selection
        /// restores the chosen layout.
        /// </summary>
        void include_AddOnsStatusBar_Layouts()
        {
            if (ribbonStatusBar != null)
            {
                repItemCboLayouts = new RepositoryItemComboBox();
                repItemCboLayouts.SelectedIndexChanged += new EventHandler(cboLayout_barEditItemSelectedIndexChanged);
                gridControl.RepositoryItems.Add(repItemCboLayouts); /// required
                // The item list is filled from the folder's ".gr" files before the bar item is
                // created and shown.
                include_DataFolder_ExportedReports_files();

                cboLayouts = new BarEditItem();
                cboLayouts.Caption = StringTable.GetString2(503578);
                cboLayouts.Edit = repItemCboLayouts;
                cboLayouts.EditWidth = 150;
                ribbonStatusBar.ItemLinks.Add(cboLayouts);
            }
        }

        void include_AddOnsStatusBar_Saves()
        {
            // Button Save Layouts
            if (ribbonStatusBar != null)
            {
                btnSaveCurrent = new BarButtonItem();
                btnSaveCurrent.Caption = StringTable.GetString2(502958);
                btnSaveCurrent.ImageOptions.ImageUri.Uri = "Save";
                btnSaveCurrent.ItemClick += new ItemClickEventHandler(btnSaveCurrent_OnClick);
                ribbonStatusBar.ItemLinks.Add(btnSaveCurrent);
            }
        }

        void include_AddOnsStatusBar_Delete()
        {
            if (ribbonStatusBar != null)
            {
                btnDelete = new BarButtonItem();
                btnDelete.Caption = StringTable.GetString2(502824);
                btnDelete.ImageOptions.ImageUri.Uri = "Delete;Size16x16";

                // Button Delete Layout
                btnDelete.ItemClick += new ItemClickEventHandler(btnDelete_OnClick);
                ribbonStatusBar.ItemLinks.Add(btnDelete);
            }
        }

        /// <summary>
        /// A cancelled prompt or a blank name returns an empty string, and then nothing is saved.
        /// </summary>
        private void btnSaveCurrent_OnClick(object sender, ItemClickEventArgs e)
        {

            string name = btnSaveCurrent_promptUser_forValue();
            if (!string.IsNullOrEmpty(name))
            {
                SaveCustomizations(name);
            }
        }

        private void btnDelete_OnClick(object sender, ItemClickEventArgs e)
        {
            // The picker's current text names the layout to delete, and null or empty text deletes
            // nothing.
            string name = cboLayouts.EditValue as string;
            if (!string.IsNullOrEmpty(name))
            {
                DeleteCustomization(name);
            }
        }

        private string btnSaveCurrent_promptUser_forValue()
        {
            // The form's Name is seeded with the current picker text and read back only when the
            // dialog returns OK.
            PromptNameFrm name = new PromptNameFrm("Save layouts", "Enter name");

            string itemValue = cboLayouts.EditValue as string;
            if (itemValue != null && itemValue != "") name.Name = itemValue; else name.Name = "";

            if (name.ShowDialog(gridControl) == DialogResult.OK)
                return name.Name;
            else
                return string.Empty;
        }

        /// <summary>
        /// Lists only ".gr" files, so a folder holding "Sales.gr" and "Sales.states" shows the
        /// single item "Sales". Does nothing when no picker was built.
        /// </summary>
        private void include_DataFolder_ExportedReports_files()
        {
            if (repItemCboLayouts != null)
            {
                // Retrieve all files from the given folder.
                string[] files = Directory.GetFiles(customizationPath, "*.gr");
                repItemCboLayouts.Items.Clear();
                for (int i = 0; i < files.Length; i++)
                {
                    string itemName = Path.GetFileNameWithoutExtension(files[i]);
                    repItemCboLayouts.Items.Add(itemName);
                }
            }
        }

        /// <summary>
        /// Returns the picker text when a picker exists, otherwise the constructor's default name.
        /// </summary>
        private string cboLayouts_selectedItem()
        {
            if (cboLayouts == null)
            {
                return defaultCustomization;
            }
            else
            {
                return cboLayouts.EditValue as string;
            }
        }

        /// <summary>
        /// Builds "&lt;folder&gt;\&lt;name&gt;.gr" and does nothing when the name is empty or the
        /// file is missing. The layout is restored first because RestoreGroupStates only acts once
        /// the view has grouping.
        /// </summary>
        public void RestoreLayout()
        {
            string itemValue = cboLayouts_selectedItem();
            if (!string.IsNullOrEmpty(itemValue))
            {
                string name = Path.Combine(customizationPath, itemValue + ".gr");
                if (File.Exists(name))
                {
                    gridView.RestoreLayoutFromXml(name);
                    RestoreGroupStates();
                }
            }
        }

        private void cboLayout_barEditItemSelectedIndexChanged(object sender, EventArgs e)
        {
            RestoreLayout();
        }

        /// <summary>
        /// Writes "&lt;name&gt;.states" from the current expansion and then "&lt;name&gt;.gr" from
        /// the view; StreamWriter replaces a ".states" file that already has the name.
        /// </summary>
        public void SaveCustomizations(string name)
        {
            string fileName;
            string fileNameGr;

            fileName = Path.Combine(customizationPath, name + ".states");
            SaveExpansionViewInfo(fileName);

            fileNameGr = Path.Combine(customizationPath, name + ".gr");
            gridView.SaveLayoutToXml(fileNameGr);

            // Refreshing first puts a new name into the list before it is selected below.
            include_DataFolder_ExportedReports_files();
            if (cboLayouts != null)
            {
                cboLayouts.EditValue = name;
            }
        }

        /// <summary>
        /// Removes only the ".gr" file, which is enough to drop the name from the rebuilt list, and
        /// then clears the picker text.
        /// </summary>
        public void DeleteCustomization(string name)
        {
            string fileName = Path.Combine(customizationPath, name + ".gr");
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            include_DataFolder_ExportedReports_files();
            cboLayouts.EditValue = null;
        }

        /// <summary>
        /// For a default of "Main", reads Main.gr and, when present, Main.states from the layout
        /// folder.
        /// </summary>
        private void include_DefaultCustomization()
        {
            string fileName = Path.Combine(customizationPath, defaultCustomization + ".gr");
            if (File.Exists(fileName))
            {
                try
                {
                    gridView.RestoreLayoutFromXml(fileName);
                }
                catch { }

                if (cboLayouts != null)
                {
                    cboLayouts.EditValue = defaultCustomization;
                }

                if (File.Exists(Path.Combine(customizationPath, defaultCustomization + ".states")))
                {
                    RestoreGroupStates();
                }
            }
        }

        /// <summary>
        /// Returns the picker's current text, which is null when nothing is selected.
        /// </summary>
        public string LastLayout
        {
            get
            {
                return cboLayouts.EditValue as string;
            }
        }

        /// <summary>
        /// The caller's list is cleared first so it holds only this snapshot, and an exception
        /// stops the scan and leaves the entries gathered so far.
        /// </summary>
        public void SaveGroupStates(GridView view, List<GroupState> groupStates)
        {
            try
            {
                groupStates.Clear();

                // The loop runs over all visible rows and keeps only the handles
                // that are group rows.
                for (int i = 0; i < view.RowCount; i++)
                {
                    // Turns a visible-row index into the row handle the view uses, which is
                    // negative for group rows.
                    int groupRowHandle = view.GetRowHandle(i);

                    // Check if the value is grouped in the current row.
                    if (!gridView.IsGroupRow(groupRowHandle))
                        continue;
                    {
                        GroupState state = new GroupState();

                        // Save the row handle of the group.
                        state.GroupRowHandle = groupRowHandle;

                        // Save the expanded state of the current group.
                        state.GroupRowExpanded = view.GetRowExpanded(groupRowHandle);

                        // Add the group state to the list.
                        groupStates.Add(state);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The ".states" path comes from the selected name, and any failure while loading is
        /// swallowed.
        /// </summary>
        public void RestoreGroupStates()
        {
            try
            {
                // Specify the path to the file.
                string path = Path.Combine(customizationPath, cboLayouts_selectedItem() + ".states");

                // A view without grouping has no group rows to expand, so the file is not read.
                if (gridView.GroupCount != 0)
                {
                    LoadExpansionViewInfo(path);
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the list as XML and overwrites any existing file; failures are swallowed, so the
        /// caller gets no signal.
        /// </summary>
        public static void SerializeGroupStates(List<GroupState> groupStates, string filePath)
        {
            try
            {
                // Initialize the serializer. 
                XmlSerializer serializer = new XmlSerializer(typeof(List<GroupState>));
                // Writer to save a list to file. 
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    // Serialize the list to file. 
                    serializer.Serialize(writer, groupStates);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns null on any failure, such as a missing file or unreadable XML, or when the
        /// content is not a List&lt;GroupState&gt;.
        /// </summary>
        public static List<GroupState> DeserializeGroupStates(string filePath)
        {
            try
            {
                // Initialize the serializer. 
                XmlSerializer serializer = new XmlSerializer(typeof(List<GroupState>));

                // Reader to read a list from file. 
                using (StreamReader reader = new StreamReader(filePath))
                {
                    // Deserialize the list. 
                    return serializer.Deserialize(reader) as List<GroupState>;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Group rows have handles -1, -2, -3 and so on, so the loop walks down until a handle is
        /// invalid. For each expanded group it records the group's level and the key value of a
        /// data row inside it. For example, grouping by Country then City with "France" expanded
        /// gives the entry { Id = key of a row under France, level = 0 }.
        /// </summary>
        public List<RowInfo> SaveExpansionViewInfo(string filePath)
        {
            int i;
            RowInfo ri;

            List<RowInfo> rowsInfo = new List<RowInfo>();

            // Empty Grid.
            if (gridView.GetRowHandle(0) == GridControl.InvalidRowHandle)
            {
                return null;
            }

            GridColumn keyColumn = gridView.Columns[keyFieldName];

            // Group rows have negative row handles.
            for (i = -1; gridView.IsValidRowHandle(i); i--)
            {
                if (gridView.GetRowExpanded(i))
                {
                    int dataRowHandle = gridView.GetDataRowHandleByGroupRowHandle(i);

                    ri = new RowInfo();
                    ri.level = gridView.GetRowLevel(i);
                    ri.Id = gridView.GetRowCellValue(dataRowHandle, keyColumn);

                    rowsInfo.Add(ri);
                }
            }

            try
            {
                // Initialize the serializer. 
                XmlSerializer serializer = new XmlSerializer(typeof(List<RowInfo>));
                // Writer to save a list to file. 
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    // Serialize the list to file. 
                    serializer.Serialize(writer, rowsInfo);
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// A missing file returns before the view is touched. An unreadable file leaves the list
        /// null, so the code below collapses every group and expands none.
        /// </summary>
        public void LoadExpansionViewInfo(string filePath)
        {
            List<RowInfo> rowsInfoToExpand = null;

            try
            {
                if (!File.Exists(filePath))
                {
                    return;
                }

                // Initialize the serializer. 
                XmlSerializer serializer = new XmlSerializer(typeof(List<RowInfo>));

                // Reader to read a list from file. 
                using (StreamReader reader = new StreamReader(filePath))
                {
                    // Deserialize the list. 
                    rowsInfoToExpand = serializer.Deserialize(reader) as List<RowInfo>;
                }
            }
            catch { }


            // Empty Grid.
            if (gridView.GetRowHandle(0) == GridControl.InvalidRowHandle)
            {
                return;
            }

            // Batches the collapse and all expansions into one update, and finally ends the update
            // even if an expansion throws.
            gridView.BeginUpdate();
            try
            {
                // Collapsing first means only the saved groups end up open.
                gridView.CollapseAllGroups();
                if (rowsInfoToExpand != null)
                {
                    foreach (RowInfo ri in rowsInfoToExpand)
                    {
                        ExpandRowByRowInfo(ri);
                    }
                }
            }
            finally
            {
                gridView.EndUpdate();
            }
        }

        /// <summary>
        /// Finds the first row, searching from row 0, whose key cell equals the saved Id. Keys no
        /// longer in the data are skipped. The found row's ancestor at the saved level is then
        /// expanded without expanding its child groups.
        /// </summary>
        protected void ExpandRowByRowInfo(RowInfo rowInfo)
        {
            int rowHandle = gridView.LocateByValue(0, gridView.Columns[keyFieldName], rowInfo.Id);
            if (rowHandle != GridControl.InvalidRowHandle)
            {
                int parentRowHandle = FindParentRowHandle(rowInfo, rowHandle);
                gridView.SetRowExpanded(parentRowHandle, true, false);
            }
        }

        /// <summary>
        /// Climbs parent handles until one sits at the saved level. For a data row under City
        /// (level 1) under Country (level 0) with saved level 0, it passes City and returns
        /// Country. If the climb reaches an invalid handle first, that handle is returned.
        /// </summary>
        protected int FindParentRowHandle(RowInfo rowInfo, int rowHandle)
        {
            int parent = gridView.GetParentRowHandle(rowHandle);
            while ((gridView.GetRowLevel(parent) != rowInfo.level) && gridView.IsValidRowHandle(parent))
            {
                parent = gridView.GetParentRowHandle(parent);
            }

            return parent;
        }
    }

    /// <summary>
    /// One expanded group row, saved by the key value of its first data row and its level.
    /// </summary>
    public class RowInfo
    {
        /// <summary>
        /// Key-column cell value of a data row inside the group, matched again with LocateByValue
        /// on restore.
        /// </summary>
        public object Id;
        /// <summary>
        /// Group depth, where 0 is the outermost grouping column.
        /// </summary>
        public int level;
    }
}
