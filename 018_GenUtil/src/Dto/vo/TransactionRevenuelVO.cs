/*
 * Pairs an MvInvPayDto with two text values, ProgramTxn and ProgramArea, through properties that
 * only read and write their backing fields. Nothing is created or checked, so each value stays at
 * its default until it is set.
 */
using GenUtil.Dto.Enterprise;
using System;

namespace GenUtil.Dto.vo
{
    public class TransactionRevenuelVO
    {
        private MvInvPayDto mvInvPayDto;
        private String programTxn;
        private String programArea;
        public MvInvPayDto MvInvPayDto
        {
            get { return mvInvPayDto; }
            set { mvInvPayDto = value; }
        }
        public String ProgramTxn
        {
            get { return programTxn; }
            set { programTxn = value; }
        }
        public String ProgramArea
        {
            get { return programArea; }
            set { programArea = value; }
        }

    }
}
