using System;
using DevExpress.XtraGrid.Views.Grid;

namespace QlmWeb
{
    /// <summary>
    /// The key list's grid view helpers (ManageKeysFrm.SavedSearchesAndSql): the detail views' saved column
    /// layouts, the events that save it again, and the row count of a group row.
    /// </summary>
    internal static class QlmGridView
    {
        /// <summary>Banded views keep their own band layout and are left alone.</summary>
        public static bool isBandedView(GridView gv) => gv != null && gv.GetType().Name.EndsWith("BandedGridView", StringComparison.Ordinal);

        /// <summary>Only views whose rows can be edited get a saved column layout.</summary>
        public static bool isPopUpEditFormCapable(GridView gv) => gv != null && gv.OptionsBehavior.Editable;

        public static void gqLoadColumnsState(GridView gv, string fileName) => gv.RestoreLayoutFromXml(fileName);

        public static void gqSaveColumnsState(GridView gv, string fileName) => gv.SaveLayoutToXml(fileName);

        /// <summary>The layout is saved each time the user changes it.</summary>
        public static void SetGridViewFormSaveEvent(GridView gv, EventHandler handler) => gv.Layout += handler;

        public static void ClearGridViewFormSaveEvent(GridView gv, EventHandler handler) => gv.Layout -= handler;

        /// <summary>The handlers are taken off when the view goes away.</summary>
        public static void SetGridViewFormCloseEvent(GridView gv, EventHandler handler) => gv.Disposed += handler;

        public static void ClearGridViewFormCloseEvent(GridView gv, EventHandler handler) => gv.Disposed -= handler;

        /// <summary>The number of data rows under a group row.</summary>
        public static void gqAgregate(GridView gv, int rowHandle, ref int rowCount) => rowCount = gv.GetChildRowCount(rowHandle);
    }
}
