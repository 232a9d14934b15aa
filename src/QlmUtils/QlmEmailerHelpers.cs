using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace QlmUtils
{
    /// <summary>Separators of an address list as Outlook and the senders read it.</summary>
    public static class Symbols
    {
        public const string m_outlook_recipients_separator = ";";
    }

    public static class StringUtils
    {
        /// <summary>
        /// A hash of the text that keys the mailer's duplicate check (an address or a key; addresses compare
        /// without regard to case, as the mailer's tables do).
        /// </summary>
        public static string GetHashString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return QlmLicenseLib.QlmMisc.CalculateMd5Hash(text.Trim().ToLowerInvariant());
        }
    }

    public static class IsConstants
    {
        /// <summary>The link type of a column whose values are dates.</summary>
        public const string LINKTYPE_DATE = "date";
    }

    /// <summary>
    /// What a query column carries for the mail variables: the name its value is read under, its %Name%
    /// placeholder and its link type (dates are formatted with the mailer's date format).
    /// </summary>
    public static class MetaData
    {
        public static string GetQueryStringPartName(DataColumn column)
        {
            return column.ColumnName;
        }

        public static string SetMetaDataPlaceHolderName(DataColumn column)
        {
            return "%" + column.ColumnName + "%";
        }

        public static object GetMetaDataLinktypeValue(DataColumn column)
        {
            return column.DataType == typeof(DateTime) ? IsConstants.LINKTYPE_DATE : null;
        }
    }

    public static class AppUtils
    {
        public static DateTime GetDate(string text)
        {
            return DateTime.Parse(text, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>Rows are the same when their tables' primary-key values are (all values when there is no key).</summary>
    public class DataRowKeyComparer : IEqualityComparer<DataRow>
    {
        public bool Equals(DataRow x, DataRow y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            object[] kx = Key(x), ky = Key(y);
            if (kx.Length != ky.Length) return false;
            for (int i = 0; i < kx.Length; i++)
            {
                if (!object.Equals(kx[i], ky[i])) return false;
            }
            return true;
        }

        public int GetHashCode(DataRow row)
        {
            int hash = 17;
            foreach (object value in Key(row))
            {
                hash = hash * 31 + (value == null ? 0 : value.GetHashCode());
            }
            return hash;
        }

        static object[] Key(DataRow row)
        {
            DataColumn[] key = row.Table.PrimaryKey;
            if (key == null || key.Length == 0)
            {
                return row.ItemArray;
            }
            object[] values = new object[key.Length];
            for (int i = 0; i < key.Length; i++)
            {
                values[i] = row[key[i]];
            }
            return values;
        }
    }
}
