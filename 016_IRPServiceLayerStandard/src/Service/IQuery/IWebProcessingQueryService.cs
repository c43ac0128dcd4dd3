/*
 * Declares lookups of web-processing records returned as McsIrWebProcessDto, paged DataSet
 * searches, and a mapping from a web status string to an activity code string. Records are keyed
 * by account and fleet plus either fleet expiration and supplement numbers or tax-return year,
 * quarter, fuel type and amendment number.
 */
using System;
using System.Data;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IWebProcessingQueryService
    {
        McsIrWebProcessDto fetchRecordForUpdate(
            int accountNo,
            short fleetNo,
            short fleetExpCcYy,
            short suppNo,
            String[] appType);

        /// <summary>
        /// Unlike fetchRecordForUpdate, takes an expiration month and no application-type array to
        /// filter on.
        /// </summary>
        McsIrWebProcessDto fetchRecordForUpdateNoStatus(
            int accountNbr,
            short fleetNbr,
            short fleetExpYear,
            short fleetExpMm,
            short suppNbr);

        DataSet searchWebInformation(
            short suppNo,
            int accountNo,
            DateTime fromDt,
            DateTime toDt,
            short fleetExpMM,
            String status,
            String appType,
            String suppTypeCode,
            int currentindex,
            String sortExpression,
            SortDirection SortDirection,
            int count,
            ref int totalCount);

        /// <summary>
        /// Overload adding fleet number, web user, tax-return keys and a taxReturn flag;
        /// currentindex, count and the sort arguments describe one page, and totalCount is passed
        /// by ref so the implementation can write back a total.
        /// </summary>
        DataSet searchWebInformation(
            short suppNo,
            int accountNo,
            short fleetNo,
            short fleetExpCcYy,
            short fleetExpMM,
            String status,
            string webUserId,
            String appType,
            int returnYear,
            int returnQtr,
            string fuelType,
            int amndNo,
            bool taxReturn,
            int currentindex,
            String sortExpression,
            SortDirection SortDirection,
            int count,
            ref int totalCount);

        McsIrWebProcessDto fetchTaxRetRecordForUpdate(
            int accountNo,
            short fleetNo,
            int returnYear,
            int returnQtr,
            string fuelType,
            int amndNbr,
            string appType);

        string getActivityCodeBasedOnWebProcStatus(string webStatus);


    }
}
