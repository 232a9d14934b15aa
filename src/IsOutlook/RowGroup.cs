/*
 * Holds a list of data rows under one group key string.
 */
using System.Collections.Generic;
using System.Data;

namespace IsOutlook
{
    internal class RowGroup
    {
        public List<DataRow> Rows;
        public string GroupKey;
    }
}
