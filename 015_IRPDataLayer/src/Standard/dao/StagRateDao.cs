/*
 * Declares read-only queries over rate data: a paged, sorted DataSet search, a matching count, a
 * single StagRateDto detail fetch, three string-list getters, and a DataSet for all jurisdictions.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface StagRateDao
    {
        /// <summary>
        /// Takes ten filters, then currentindex, sortExpression, SortDirection and count for
        /// paging, and hands back a total through ref totalCount. getstagrateinformationCount takes
        /// the same ten filters in the same order, without the paging arguments.
        /// </summary>
        DataSet getstagrateinformation(string feetype, string vehtype, short axlesseats, string carriertype, string commodityclass, short yearsinsrvc, string jur, int vehwgt, string feeMonth, string feeYear, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        /// <summary>
        /// Picks one StagRateDto by jurisdiction, fee type, vehicle type, seats, carrier type,
        /// commodity class, year, feeeffccyymm and vehicle weight.
        /// </summary>
        StagRateDto getViewdetails(string jur, string irpfeetype, string vehtype, short seats, string carriertype, string commoclass, short year, string feeeffccyymm, int vehwgt);
        int getstagrateinformationCount(string feetype, string vehtype, short axlesseats, string carriertype, string commodityclass, short yearsinsrvc, string jur, int vehwgt, string feeMonth, string feeYear);
        List<string> getFeeType();
        List<string> getCarrierType();
        List<string> getBodyType();
        DataSet getLatestStagRateDetailsForAllJur();
    }
}
