namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// A server-side sort request for one goods group: exchange and sort of the group, the sort
    /// field code, the columns the answer must carry and the sort type.
    /// </summary>
    public class GoodsSortInfo
    {
        public string ExchangeCode { get; set; }
        public string GoodsSort { get; set; }
        public string FieldName { get; set; }
        public string NeedDataColumn { get; set; }
        public char SortType { get; set; }
    }
}
