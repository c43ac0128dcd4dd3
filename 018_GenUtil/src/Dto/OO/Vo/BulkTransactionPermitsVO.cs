/*
 * Carries one bulk permit transaction row as automatic properties. It holds the account, permit
 * code, year and month, supplement numbers, application and permit numbers, bulk status with its
 * code, issue timestamp, last updating user and two flags. Nothing is validated.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    public class BulkTransactionPermitsVO
    {
        public int AccountNbr
        {
            get;
            set;
        }

        public String PermitCode
        {
            get;
            set;
        }

        public Int16 PermitYear
        {
            get;
            set;
        }

        public Int16 PermitMonth
        {
            get;
            set;
        }

        public int SupplimentSeqNbr
        {
            get;
            set;
        }

        public Int16 SuppNbr
        {
            get;
            set;
        }

        public int ApplicationNbr
        {
            get;
            set;
        }

        public String PermitNbr
        {
            get;
            set;
        }

        public String BulkPermitStatus
        {
            get;
            set;
        }

        public String BulkPermitStatusCode
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as a string, so no date parsing or format check happens here.
        /// </summary>
        public string PermitIssueTS
        {
            get;
            set;
        }

        public string LastUpdUserId
        {
            get;
            set;
        }

        /// <summary>
        /// Both flags start false until a caller sets them.
        /// </summary>
        public bool IsEnabled
        {
            get;
            set;
        }

        public bool IsChecked
        {
            get;
            set;
        }
    }
}
