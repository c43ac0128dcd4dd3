/*
 * Holds one transaction entry, with upper-case property names over camel-case fields. The fields
 * start at 0 and empty text, so a fresh instance returns "" rather than null. The setters still
 * accept null and store it unchanged, so a property can return null afterwards.
 */
namespace Utility.Standard.Dto.IRP {
    using System;
    
    /// <summary> *********************************************************
    /// Class TransactionsDto.
    /// </summary>
    public class TransactionsDto {
        
        private long transaction_id = 0;
        
        private System.String tranName = "";
        
        private System.String compProgId = "";
        
        private System.String pin = "";
        
        private System.String updateGroup = "";

        /// <summary>
        /// Reads 0 until set. Any long, including negatives, is accepted.
        /// </summary>
        public long TRANSACTION_ID
        {
            get { return this.transaction_id; }

            set { this.transaction_id = value; }
        }

        public String TRANNAME
        {
            get { return this.tranName; }

            set { this.tranName = value; }
        }

        public String COMPROGID
        {
            get { return this.compProgId; }

            set { this.compProgId = value; }
        }

        public String PIN
        {
            get { return this.pin; }

            set { this.pin = value; }
        }

        public String UPDATE_GROUP
        {
            get { return this.updateGroup; }

            set { this.updateGroup = value; }
        }

        
    }
}
