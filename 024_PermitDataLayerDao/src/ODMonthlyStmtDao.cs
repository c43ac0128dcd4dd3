/*
 * Declares monthly statement storage and queries for ODMonthlyStmtDto. One statement is addressed
 * by account number, invoice year, invoice month and control number, and getMaxControlNbr returns
 * an int control number. Arrays come back per account and period or for a whole period. The
 * reprint search pairs a count method with a paged DataSet on the same filters.
 */
using GenUtil.Dto.OO;
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao
{
    public interface ODMonthlyStmtDao
    {
        void insertMonthlyStmt(ODMonthlyStmtDto oDMonthlyStmtDto);
        int getMaxControlNbr();
        /// <summary>
        /// Get and delete both need all four key parts, including the control number.
        /// </summary>
        ODMonthlyStmtDto getMonthlyStmtDetails(int accountNbr, int invoiceCCYY, int invoiceMM, int controlNbr);
        /// <summary>
        /// Without a control number the result is an array for that account, year and month.
        /// </summary>
        ODMonthlyStmtDto[] getMonthlyStmtRecord(int accountno, int invoiceyear, int invoicemm);
        int updateMonthlyStmt(ODMonthlyStmtDto oDMonthlyStmtDto);
        void deleteOdowMonthlyStmt(int accountno, int invoiceyear, int invoicemm, int controlno);
        ODMonthlyStmtDto[] getMonthlyStmt(int invoiceCCYY, int invoiceMM);
        /// <summary>
        /// Counts with the same six filters that getDSForReprintStatement uses before its sort and
        /// page arguments.
        /// </summary>
        int getDSForReprintStatementCount(int accountNo, int invoiceYr, int invoiceMonth,int can, int tin, string regName);
        DataSet getDSForReprintStatement(int accountNo, int invoiceYr, int invoiceMonth, int can, int tin, string regName,string sortexpression, SortDirection direction, int pagesize, int pageindex);
        /// <summary>
        /// Takes CAN, TIN and registrant name as well as the account and period, and returns an
        /// array.
        /// </summary>
        ODMonthlyStmtDto[] getMonthlyPaymentRecord(int accountno, int invoiceyear, int invoicemm,int can,int tin,string registrantname);
        /// <summary>
        /// Looks up by year, month and a DateTime statement date, with no account number.
        /// </summary>
        ODMonthlyStmtDto getMonthlyStmtDto(int invoiceCCYY, int invoiceMM, DateTime stmtDt);
    }
}
