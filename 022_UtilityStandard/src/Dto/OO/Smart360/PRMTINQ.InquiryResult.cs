/*
 * Permit inquiry result holding accounts with their permits, a total permit count, a success code
 * and error entries. Both lists start empty, so a new instance exposes null lists only if a setter
 * assigns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility.Standard.Dto.OO.Smart360
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class PRMTINQ
    {
        private int totalPermitCount;
        private int successCode;
        private List<Account> accounts = new List<Account>();
        private List<Errors> errors = new List<Errors>();

        [System.Runtime.Serialization.DataMember]
        public List<Account> Accounts
        {
            get { return accounts; }
            set { accounts = value; }
        }

        public PRMTINQ() { }

        /// <summary>
        /// Copy constructor that builds new Account and Errors objects through their own copy
        /// constructors, so the copy shares no list or element with the source. A null Accounts or
        /// Errors list on the source leaves the copy's list empty, and a null source throws
        /// NullReferenceException.
        /// </summary>
        public PRMTINQ(PRMTINQ pRMTINQ)
        {
            if (pRMTINQ.Accounts != null)
            {
                accounts.AddRange(pRMTINQ.Accounts.Select(a => (new Account(a))));
            }
            totalPermitCount = pRMTINQ.TotalPermitCount;
            successCode = pRMTINQ.SuccessCode;
            if (pRMTINQ.Errors != null)
            {
                errors.AddRange(pRMTINQ.Errors.Select(a => (new Errors(a))));
            }
        }

        [System.Runtime.Serialization.DataMember]
        public int TotalPermitCount
        {
            get { return totalPermitCount; }
            set { totalPermitCount = value; }
        }
        [System.Runtime.Serialization.DataMember]
        public int SuccessCode
        {
            get { return successCode; }
            set { successCode = value; }
        }
        [System.Runtime.Serialization.DataMember]
        public List<Errors> Errors
        {
            get { return errors; }
            set { errors = value; }
        }
    }
}
