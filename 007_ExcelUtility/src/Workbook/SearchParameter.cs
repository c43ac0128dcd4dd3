/*
 * Holds one search criterion as a key, a value of any type and a column data type, which is None
 * unless given.
 */
namespace ExcelUtility.Workbook
{
    public class SearchParameter : Interfaces.ISearchParameter
    {

        /// <summary>
        /// Chains to the full constructor, passing None as the data type.
        /// </summary>
        public SearchParameter(string searchKey, object searchValue) : this(searchKey,searchValue,Enums.DataItemColumnDataType.None)
        {
        }

        public Enums.DataItemColumnDataType Datatype { get; set; } = Enums.DataItemColumnDataType.None;

        public SearchParameter(string searchKey, object searchValue, Enums.DataItemColumnDataType datatype)
        {
            Searchkey = searchKey;
            SearchValue = searchValue;
            Datatype = datatype;
        }

        public string Searchkey { get; set; }
        public object SearchValue { get; set; }
    }
}
