/*
 * Holds report values as strings and returns them trimmed. Each value is stored exactly as set,
 * and trimming happens on every read.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class EscrowCurrentBalanceSummaryReportForm
    {
        private string _ClientId = null;
        private string _OpeningBalance = null;
        private string _Credit = null;
        private string _Debit = null;
        private string _ClosingBalance = null;

        public EscrowCurrentBalanceSummaryReportForm()
        {
        }

        public string ClientId
        {
            // Reading a property that was never set returns null, since its field
            // starts null.
            get => _ClientId?.Trim();
            // The setter keeps leading and trailing whitespace, so the field holds "  12.50 "
            // while the getter returns "12.50".
            set => _ClientId = value;
        }
        public string OpeningBalance
        {
            get => _OpeningBalance?.Trim();
            set => _OpeningBalance = value;
        }
        public string Credit
        {
            get => _Credit?.Trim();
            set => _Credit = value;
        }
        public string Debit
        {
            get => _Debit?.Trim();
            set => _Debit = value;
        }
        /// <summary>
        /// Balances are text here, so no arithmetic links OpeningBalance, Credit, Debit and
        /// ClosingBalance.
        /// </summary>
        public string ClosingBalance
        {
            get => _ClosingBalance?.Trim();
            set => _ClosingBalance = value;
        }
    }
}
