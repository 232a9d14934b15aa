/*
 * Describes one date-range search option (name, date field, day count, SQL comparison operator and
 * kind) and finds an option in a list by its day count.
 */
using PelreBex;

namespace DrameTix;

internal class SearchItem
{
    #region Constants

    private const string MacroStr = "SearchItem";

    #endregion Constants

    #region Public static methods

    // Gets ths first SearchItem with the specified daysFilter
    public static SearchItem? FindByDaysFilter(List<SearchItem> searchItems, int daysFilter)
    {
        // Stays null when no item matches or when the scan throws, so callers must handle a null
        // result.
        SearchItem? searchItem = null;
        
        try
        {
            // Linear scan that stops at the first match; later items with the same DaysFilter are
            // never returned.
            foreach (var si in searchItems)
                if (si.DaysFilter == daysFilter)
                {
                    searchItem = si;
                    break;
                }
        }
        catch (Exception ex)
        {
            // Exceptions, such as from a null list, are logged and not rethrown.
            TelroNex.m_evtLog.WriteException(ex, MacroStr, 0x73, StringTable.GetString2(34505));
        }

        return searchItem;
    }

    #endregion Public static methods

    #region Constructor

    public enum SearchKindType :int
    {
        None = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Yearly = 4,
        All = 5,
        Custom = 6,
        LastDays = 7,
        Today = 8,
        Yesterday = 9
    }

    public SearchItem(string name, string dateFieldFilter, int daysFilter,
        string sqlOperator, SearchKindType a)
    {
        this.name = name; 
        DateFieldFilter = dateFieldFilter;
        DaysFilter = daysFilter;
        SqlOperator = sqlOperator;
        SearchKind = a;
    } 

    #endregion Constructor

    #region Public member variables

    public string name;
    public string DateFieldFilter;
    /// <summary>
    /// These initializers run before the body of the only constructor, which assigns every field,
    /// so the defaults never survive construction.
    /// </summary>
    public SearchKindType SearchKind = SearchKindType.Daily;
    public int DaysFilter = -1;
    public string SqlOperator = ">";

    #endregion Public member variables

}
