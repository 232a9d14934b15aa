/*
 * Plain holder of public references to ribbon status-bar items (print, select and unselect all,
 * total label, view combos, progress, save view buttons), letting one object carry the whole set.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace QlmWeb
{
    public class StatusBarItems
    {
        public BarButtonItem statusBarButtonPrint;
        public BarButtonItem statusBarButtonSelectAll;
        public BarButtonItem statusBarButtonUnselectAll;
        public BarStaticItem statusBarStaticTotal;
        public BarEditItem statusBarCboViews;
        public BarEditItem statusBarCboViewType;
        public BarEditItem statusBarProgress;
        public BarButtonItem statusBarButtonSaveView;
        public BarButtonItem statusBarButtonSaveAsView;
    }
}
