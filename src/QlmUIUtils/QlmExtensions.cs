// --------------------------------------------------
//
// QlmExtensions.cs
//
// --------------------------------------------------
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using PelreBex;
using QlmLicenseLib;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraVerticalGrid;

namespace QlmUIUtils
{
    /// <summary>
    /// Turns a DataSet into XML text or an XML file with XmlSerializer. The string path retries on
    /// failure: each failed attempt raises a shared error counter, Inspect repairs cell values of
    /// the first table in place, and serialization runs again until the counter reaches
    /// m_maxErrorCount, when the error is logged and an empty string is returned. The file path
    /// makes a single attempt and reports success as a bool. A comparer class orders backup table
    /// version records by version number.
    /// </summary>
    public static class Extensions
    {

        /// <summary>
        /// Starts the retry budget at zero, so callers get an empty string if every attempt fails.
        /// </summary>
        public static string ToXml(this DataSet ds)
        {
            int errorCount = 0;
            return ds._ToXml(ref errorCount);
        }

        /// <summary>
        /// errorCount is passed by reference through the recursive retries, so failures here and
        /// control characters found by Inspect both use up the same budget.
        /// </summary>
        public static string _ToXml(this DataSet ds, ref int errorCount)
        {
            string xml = string.Empty;
            MemoryStream ms = null;
            try
            {
                ds.Validate();
                ms = new MemoryStream();
                XmlSerializer serializer = new XmlSerializer(typeof(DataSet));
                // Writes compact UTF-8 with no byte order mark and no XML declaration, so the
                // bytes decode directly into the returned string.
                using (XmlWriter writer = XmlWriter.Create(ms, new XmlWriterSettings
                {
                    Indent = false,
                    OmitXmlDeclaration = true,
                    Encoding = new UTF8Encoding(false),
                    NewLineOnAttributes = false,
                }))
                {
                    serializer.Serialize(writer, ds);
                    // This clears only the local reference before the generation 0 collection; the
                    // caller's DataSet variable still holds the data set.
                    ds = null;
                    GC.Collect(0);
                }
                xml = UTF8Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception e)
            {
                errorCount = errorCount + 1;
                // Example: the first failure makes errorCount 1, which is below 5, so Inspect runs
                // and the method calls itself again. If Inspect also empties a control-character
                // cell, the count is already 2 before the retry starts.
                if (errorCount < m_maxErrorCount)
                {
                    Inspect(ref ds, ref errorCount);
                    // now try again
                    xml = ds._ToXml(ref errorCount);
                }
                else
                {
                    // Once the budget is spent, the exception is logged and xml stays empty.
                    TelroNex.m_evtLog.QlmSourceError(e, QlmConst.ToXml, ErrEvent.QlmErrorClsJson);
                }
            }
            finally
            {
                ms?.Dispose();
            }
            return xml;
        }

        /// <summary>
        /// Unlike ToXml, this uses the serializer's default output settings and makes no repair or
        /// retry. An existing file is overwritten.
        /// </summary>
        public static bool ToXmlFile(this DataSet ds, string filename)
        {
            bool rc = false;
            try
            {
                ds.Validate();
                using (Stream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(DataSet));
                    serializer.Serialize(stream, ds);
                    rc = true;
                }
            }
            catch (Exception e)
            {
                TelroNex.m_evtLog.QlmSourceError(e, QlmConst.ToXmlFile, ErrEvent.QlmErrorClsJson);
            }
            return rc;
        }

        /// <summary>
        /// Only the first table is examined. A cell that holds character code 2 or 3 is logged with
        /// the row's CustomerKey, emptied, and ends the call at once, so each call fixes at most
        /// one such cell.
        /// </summary>
        private static void Inspect(ref DataSet ds, ref int errorCount)
        {
            bool changed = false;
            if(ds != null)
            {
                DataTable dt = ds.Tables[0];
                if(dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        int ii = 0;
                        string value;
                        string valueOrig;
                        while (ii < dt.Columns.Count)
                        {
                            // Values of every column type are checked through their ToString text,
                            // including DBNull.
                            value = row[ii].ToString();
                            valueOrig = value;
                            int jj = 0;
                            char ch;
                            while (jj < valueOrig.Length)
                            {
                                ch = valueOrig[jj];
                                if (ch == 2 || ch == 3)
                                {
                                    errorCount = errorCount + 1;
                                    DataColumn column = dt.Columns[ii];
                                    string customerKey = string.Empty;
                                    if (!row.IsNull("CustomerKey"))
                                    {
                                        customerKey = row["CustomerKey"].ToString();
                                    }
                                    string msg = String.Format(ErrMsg.ControlCharInValue, customerKey, column.ColumnName, value);
                                    TelroNex.m_evtLog.QlmSourceWarning(msg, ErrEvent.QlmWarningClsJson);
                                    row[ii] = string.Empty;
                                    return;
                                }
                                jj++;
                            }
                            // Each cell is also passed through RemoveInvalidXmlChars with an empty
                            // replacement and is written back only when that call reports a
                            // change.
                            string cleaned = value.RemoveInvalidXmlChars(string.Empty, ref changed);
                            if (changed)
                            {
                                row[ii] = cleaned;
                            }
                            ii += 1;
                        }
                    }
                }
            }
        }
        static int m_maxErrorCount = 5;
    }

    // This comparer sorts the table version list from the 
    // highest value to the lowest value.
    public class BackupTableVersionInformationComparer : IComparer<BackupTableVersionInformation>
    {
        /// <summary>
        /// The arguments are swapped to give descending order. For versions 3 and 5, Compare(3,5)
        /// returns 5.CompareTo(3), which is positive, so 5 sorts first.
        /// </summary>
        public int Compare(BackupTableVersionInformation x, BackupTableVersionInformation y)
        {
            // CompareTo() method 
            return y.GetVersionNumber().CompareTo(x.GetVersionNumber());
        }
    }
}
