/*
 * Declares the monthly statement members an implementing class must supply: insertMonthlyStmt
 * takes a dto and returns nothing, lookups keyed by account number, invoice year and month return
 * one dto or an array, and getDSForReprintStatement returns a paged DataSet whose filters
 * getDSForReprintStatementCount repeats without the paging, sorting, out and ref arguments.
 */
using System;
using System.Data;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil;

namespace PermitServiceLayer.Service
{
    public interface ODMonthlyStmtService
    {
        void insertMonthlyStmt(ODMonthlyStmtDto oDMonthlyStmtDto);
        Int32 getMaxControlNbr();
        /// <summary>
        /// int and Int32 are the same type, so the mixed spellings across these members never
        /// create distinct overloads.
        /// </summary>
        ODMonthlyStmtDto getMonthlyStmtDetails(Int32 accountNbr, Int32 invoiceCCYY, Int32 invoiceMM, Int32 controlNbr);
        ODMonthlyStmtDto[] getMonthlyStmtRecord(int accountno, int invoiceyear, int invoicemm);
        ODMonthlyStmtDto[] getMonthlyStmt(int invoiceCCYY, int invoiceMM);
        /// <summary>
        /// isTimeOut is out, so every implementation must assign it before a normal return;
        /// TotalRecordCount is ref, so the caller must initialize it and reads back any value the
        /// implementation stores.
        /// </summary>
        DataSet getDSForReprintStatement(int CurrentIndex, int BlockSize, String SortExpression, System.Web.UI.WebControls.SortDirection SortDirection, int can, int tin, int usdot, int accountno, int invoiceno, string accname, short suppno, string dba, DateTime fromDate, DateTime toDate, String bondStatus, out bool isTimeOut, ref int TotalRecordCount, bool isFirstTime);
        int getDSForReprintStatementCount(int can, int tin, int usdot, int accountno, int invoiceno, string accname, short suppno, string dba, DateTime fromDate, DateTime toDate, String bondStatus);
        ODMonthlyStmtDto[] getMonthlyPaymentRecord(int accountno, int invoiceyear, int invoicemm, int can, int tin, string registrantname);
        
    }
}
