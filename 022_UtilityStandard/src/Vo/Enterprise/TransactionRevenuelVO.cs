/*
 * Pairs an MvInvPayDto with a program transaction string; both properties only read and write
 * private backing fields, without validation.
 */
using System;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Vo.Enterprise
{
    public class TransactionRevenuelVO
    {
        private MvInvPayDto mvInvPayDto;
        private String programTxn;
       
        public MvInvPayDto MvInvPayDto
        {
            get { return mvInvPayDto; }
            set
            {
                this.mvInvPayDto = value; }
        }

        public string ProgramTxn
        {
            get { return programTxn; }
            set
            {
                this.programTxn = value; }
        }

    }
}
