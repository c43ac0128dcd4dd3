/*
 * Builds display rows for grids: one method turns a DataRow of account data into an object array,
 * the other does the same for a vehicle row. Each array starts with an empty cell and ends with a
 * value from _ServiceUtil, computed from several row fields joined with '#'.
 */
using System.Data;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        /// <summary>
        /// Nested constants reachable as IRPPermitController.LocalControllerConstants.divEDC.
        /// </summary>
        public static class LocalControllerConstants
        {
            public static string divEDC = "divEDC";
        }

        /// <summary>
        /// A TIN or USDOT_NBR stored as 0 shows as blank; otherwise it is left-padded with zeros to
        /// nine digits, so 1234 becomes 000001234.
        /// </summary>
        private object[] USDOTSummary(DataRow t)
        {
            return new object[]
            {
                ""
                ,t.Field<object>("CAN").ToString()
                ,(t.Field<object>("TIN").ToString() == "0" ? string.Empty : t.Field<object>("TIN").ToString().PadLeft(9, '0'))
                ,(t.Field<object>("USDOT_NBR").ToString() == "0" ? string.Empty : t.Field<object>("USDOT_NBR").ToString().PadLeft(9, '0'))
                ,t.Field<object>("DBA_NAME").ToString()
                ,t.Field<object>("BUS_NAME")
                ,_ServiceUtil.getCelticEncrypted($"{t.Field<object>("CAN").ToString()}#{t.Field<object>("LEGACY_CUST_ID").ToString()}#{t.Field<object>("REG_TYPE").ToString()}")
            };
        }

        /// <summary>
        /// FL_NBR is padded to three digits, so 5 becomes 005, and the expiry shows as a two-digit
        /// month, a slash and FL_EXP_CCYY, with month 7 written as 07.
        /// </summary>
        private object[] VehicleSummary(DataRow t)
        {
            // The final cell pads FL_EXP_MM in the same way as the displayed month before joining
            // seven fields with '#'.
            return new object[]
            {
                ""
                ,t.Field<object>("VIN_ID")
                ,t.Field<object>("UNIT_NBR").ToString()
                ,t.Field<object>("MODEL_CCYY").ToString()
                ,t.Field<object>("MODEL_MAKE_IND").ToString()
                ,t.Field<object>("PLATE_NBR")
                ,t.Field<object>("FL_NBR").ToString().PadLeft(3, '0')
                ,t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0') +"/"+ t.Field<object>("FL_EXP_CCYY").ToString()
                ,_ServiceUtil.getZenleVikForUrl($"{t.Field<object>("ACCOUNT_NBR").ToString()}#{t.Field<object>("FL_NBR").ToString()}#{t.Field<object>("Fl_EXP_CCYY").ToString()}#{t.Field<object>("SUP_NBR").ToString()}#{t.Field<object>("VEH_ID").ToString()}#{t.Field<object>("VIN_ID")?.ToString()}#{t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0')}")
            };
        }
    }
}
