using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenUtil.Util;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// One row of the fee grid of a permit definition: the codes of the fee and, for showing
    /// them, the code lists (fee operation, fee category, fee type) they are looked up in.
    /// </summary>
    public class FeesVo
    {
        private ListItemCollection feeOperations;
        private ListItemCollection feeCategorys;
        private ListItemCollection fixedFeeTypes;

        public string FeeOperation { get; set; }
        public string FeeCategory { get; set; }
        public string FixedFeeType { get; set; }
        public string DynamicFeetype { get; set; }
        public string EffDtStr { get; set; }
        public string ExpDtStr { get; set; }
        public string FeeLogic { get; set; }

        public ListItemCollection FeeOperations
        {
            get { return feeOperations ?? (feeOperations = CodeList(CdTableNames.FEEOPR)); }
        }

        public ListItemCollection FeeCategorys
        {
            get { return feeCategorys ?? (feeCategorys = CodeList(CdTableNames.FEECAT)); }
        }

        public ListItemCollection FixedFeeTypes
        {
            get { return fixedFeeTypes ?? (fixedFeeTypes = CodeList(CdTableNames.FEETYPE)); }
        }

        private static ListItemCollection CodeList(string tableName)
        {
            ListItemCollection items = new ListItemCollection();
            items.AddRange(GenServiceFactory.getCodeTableService().getCodeTableListItems(tableName).ToArray());
            return items;
        }
    }
}
