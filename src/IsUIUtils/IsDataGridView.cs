/*
 * Keeps a grid's column order across sessions by saving each column's DisplayIndex to a per-user,
 * per-assembly isolated storage file and reading it back later. CacheDisplayOrder writes the file,
 * on demand and on every dispose, and the parameterless SetDisplayOrder applies it again. Both do
 * nothing unless IsolatedStorageName has been set first. OrderColumns applies an order given as
 * name/index strings instead. Static helpers read or write typed cell values by column name and
 * return a fallback when the cell is missing, null or not convertible.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.IO.IsolatedStorage;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;

namespace IsUIUtils
{
	public class IsDataGridView : DataGridView
    {

        /// <summary>
        /// When empty, CacheDisplayOrder writes nothing and SetDisplayOrder finds no matching file,
        /// so persistence is off.
        /// </summary>
        private string m_strIsolatedStorageName = string.Empty;        // Name of the file used to store DataGrid attributes for this data grid
        /// <summary>
        /// SetDisplayOrder(ArrayList) replaces this reference with the caller's list, so later
        /// changes the caller makes to that list show here too.
        /// </summary>
        private ArrayList m_vDisplayOrder = new ArrayList(5);   // Display order of the Grid Columns

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string IsolatedStorageName
        {
            get
            {
                return m_strIsolatedStorageName;
            }

            set
            {
                m_strIsolatedStorageName = value;
            }
        }
 
        protected override void Dispose(bool disposing)
        {
            // Saves the column order of the current session on every dispose, before the base
            // class tears the control down.
            CacheDisplayOrder();
            base.Dispose(disposing);
        }
        #region Storage Service

        // this method saves the DataGrid column order 
        // in a DataGrid using the IsolatedStorage
        public void CacheDisplayOrder()
        {
			IsolatedStorageFileStream op = null;


            try
            {
                if (m_strIsolatedStorageName.Length > 0)
                {
                    IsolatedStorageFile myIsho = IsolatedStorageFile.GetUserStoreForAssembly();
                    // FileMode.Create replaces any earlier file of the same name, so only the
                    // latest order is kept.
                    op = new IsolatedStorageFileStream(m_strIsolatedStorageName, FileMode.Create, myIsho);

                    // Slot i holds the DisplayIndex of column i. For example, with three columns
                    // where the first was dragged to the end, the array is {2,0,1}.
                    int[] itCols = new int[ColumnCount];
                    for (int i = 0; i < ColumnCount; i++)
                    {
                        itCols[i] = Columns[i].DisplayIndex;
                    }
                    // SetDisplayOrder reads the file back with an XmlSerializer for the same int[]
                    // type, so the two formats must stay in step.
                    System.Xml.Serialization.XmlSerializer b = new System.Xml.Serialization.XmlSerializer(typeof(int[]));
                    b.Serialize(op, itCols);
                    op.Close();
                }
            }
            catch
            {
				// Any failure is swallowed, and the stream is closed if it was opened, so the file
				// may be left partly written or not written at all.
				if (op != null)
				{
					op.Close();
				}
            }
		}

        // this method sets the m_vDisplayOrder array in the class 
        // sets the value of the columns to be set
        public void SetDisplayOrder(ArrayList cols)
        {
            m_vDisplayOrder = cols;
        }


        // This methods orders the datagrid
        public void OrderColumns(StringCollection colIndexes)
        {
            int current = 0;
            try
            {

                StringEnumerator strEn = colIndexes.GetEnumerator();
                {
                    while (strEn.MoveNext())
                    {
                        // Each entry has the form "Name:index". For example, "Price:2" sets the
                        // DisplayIndex of the column named Price to 2, matching the name
                        // case-insensitively. An entry naming no column is skipped. A malformed
                        // entry throws, and the catch then stops all remaining entries.
                        string[] strArray = strEn.Current.Split(':');

                        for (current = 0; current < ColumnCount; current++)
                        {
                            if (string.Compare(strArray[0], Columns[current].Name, true) == 0)
                            {
                                Columns[current].DisplayIndex = Int32.Parse(strArray[1]);
                                // Only the first column whose name matches is changed.
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }


        // This methods sets the data grid column
        // to that at the last sessions settings
        public void SetDisplayOrder()
        {
            try
            {
                IsolatedStorageFile isoFile = IsolatedStorageFile.GetUserStoreForAssembly();
                // Only names ending in .dat are listed, so a storage name with another extension
                // is never found and nothing is restored.
                string[] filenames = isoFile.GetFileNames("*.dat");
                bool foundFile = false;
                for (int i = 0; i < filenames.Length; i++)
                {
                    if (filenames[i] == m_strIsolatedStorageName)
                    {
                        foundFile = true;
                    }
                }
                if (foundFile)
                {
                    IsolatedStorageFileStream op = new IsolatedStorageFileStream(m_strIsolatedStorageName,
                            FileMode.Open, isoFile);

                    int[] itCols = (int[])(new System.Xml.Serialization.XmlSerializer(typeof(int[])).Deserialize(op));

                    // Indexes are applied by column position, so the grid must have its columns in
                    // the same order as when they were saved. Saved entries beyond the current
                    // column count are ignored, and columns beyond the saved entries keep their
                    // order.
                    for (int i = 0; i < itCols.Length; i++)
                    {
                        if (i >= Columns.Count)
                            continue;

                        Columns[i].DisplayIndex = itCols[i];
                    }
                    op.Close();
                }

            }
            catch
            {
                // On any error the grid keeps whatever order it already had.
                return;
            }
        }

        #endregion


        /// <summary>
        /// An unknown column name throws inside the try and yields def. So does a value
        /// Convert.ToInt32 rejects: "12" gives 12, while "abc" gives def. A null value also gives
        /// def.
        /// </summary>
        public static int GetIntValue(DataGridViewRow row, string field, int def)
        {
            int res = def;
            try
            {
                DataGridViewCell c = row.Cells[field];
                if (c != null)
                {
                    object o = c.Value;
                    if (o != null)
                    {
                        res = Convert.ToInt32(o);
                    }
                }
            }
            catch
            {
                res = def;
            }
            return res;
        }

        /// <summary>
        /// Convert.ToBoolean accepts "True" or "false" strings and treats any nonzero number as
        /// true. Anything else, or a missing cell, returns def.
        /// </summary>
        public static bool GetBoolValue(DataGridViewRow row, string field, bool def)
        {
            bool res = def;
            try
            {
                DataGridViewCell c = row.Cells[field];
                if (c != null)
                {
                    object o = c.Value;
                    if (o != null)
                    {
                        res = Convert.ToBoolean(o);
                    }
                }
            }
            catch
            {
                res = def;
            }
            return res;
        }

        /// <summary>
        /// Returns the value's ToString(), or an empty string when the column is unknown or the
        /// value is null.
        /// </summary>
        public static string GetValue(DataGridViewRow row, string field)
        {
            string res = string.Empty;
            try
            {
                DataGridViewCell c = row.Cells[field];
                if (c != null)
                {
                    object o = c.Value;
                    if (o != null)
                    {
                        res = o.ToString();
                    }
                }
            }
            catch
            {
                res = string.Empty;
            }
            return res;
        }
        
        /// <summary>
        /// Uses a direct cast, so only a boxed DateTime succeeds. A date held as a string, or any
        /// failure, returns DateTime.MinValue.
        /// </summary>
        public static DateTime GetDateValue(DataGridViewRow row, string field)
        {
            DateTime res = DateTime.MinValue;
            try
            {
                DataGridViewCell c = row.Cells[field];
                if (c != null)
                {
                    object o = c.Value;
                    if (o != null)
                    {
                        res = (DateTime)o;
                    }
                }
            }
            catch
            {
            }
            return res;
        }
        
        /// <summary>
        /// Writing to an unknown column is silently ignored.
        /// </summary>
        public static void SetBoolValue(DataGridViewRow row, string field, bool val)
        {
            try
            {
                row.Cells[field].Value = val;
            }
            catch
            {
            }
        }

	}
}
