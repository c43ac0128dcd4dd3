/*
 * Declares reads over rate data: a paged, sorted DataSet search filtered by fee, vehicle, carrier
 * and commodity values, jurisdiction, weight and fee month and year. It also has a single-row
 * detail lookup, lists of fee, carrier and body types, and a DataSet from
 * getLatestStagRateDetailsForAllJur.
 */
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{ 
    public interface IStagRateQueryService
    {
        /// <summary>
        /// totalCount is ref, so callers assign it first and read the count back. feeMonth and
        /// feeYear are separate strings here, while getViewdetails uses a single feeeffccyymm
        /// string.
        /// </summary>
        DataSet getstagrateinformation(string feetype, string vehtype, short axlesseats, string carriertype,
            string commodityclass, short yearsinsrvc, string jur, int vehwgt, string feeMonth, string feeYear, int currentindex, string sortExpression,
            SortDirection SortDirection, int count, ref int totalCount);

        StagRateDto getViewdetails(string jur, string irpfeetype, string vehtype, short seats, string carriertype, string commoclass, short year, string feeeffccyymm, int vehwgt);

        List<string> getFeeType();
        List<string> getCarrierType();
        List<string> getBodyType();
        DataSet getLatestStagRateDetailsForAllJur();
    }
}
