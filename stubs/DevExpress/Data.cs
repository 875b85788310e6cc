// Stand-in for DevExpress WinForms (DevExpress.Data, DevExpress.Data.Filtering): only the members this program uses, built on System.Windows.Forms.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum CacheRowValesMode { CacheAll, CacheAndSetOnlyChangedValues, Disabled }
}

namespace DevExpress.Data.Filtering
{
    // Named in `using` lines only.
    internal static class FilteringNamespace { }
}
