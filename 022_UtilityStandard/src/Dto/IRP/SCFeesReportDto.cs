/*
 * Holds one row of a fees report: SuppNbr, FltNbr, FltExpCcYy, FltExpMm, an account number, a
 * payment receipt date and option, DBA, a registrant name, an office id and PrepayM. Each value is
 * an auto-property with a get/set method pair that reads or writes that same property, so both
 * paths stay in step.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class SCFeesReportDto
    {
        /// <summary>
        /// The four Int16 values hold -32768 to 32767, so int values must be cast before they are
        /// passed to the setters.
        /// </summary>
        public Int16 SuppNbr
        { get; set; }

        public Int16 getSuppNbr()
        {
            return SuppNbr;
        }

        public void setSuppNbr(Int16 value)
        {
            this.SuppNbr = value;
        }

        public Int16 FltNbr
        { get; set; }

        public Int16 getFltNbr()
        {
            return FltNbr;
        }

        public void setFltNbr(Int16 value)
        {
            this.FltNbr = value;
        }

        public Int16 FltExpCcYy
        { get; set; }

        public Int16 getFltExpCcYy()
        {
            return FltExpCcYy;
        }

        public void setFltExpCcYy(Int16 value)
        {
            this.FltExpCcYy = value;
        }

        public Int16 FltExpMm
        { get; set; }

        public Int16 getFltExpMm()
        {
            return FltExpMm;
        }

        public void setFltExpMm(Int16 value)
        {
            this.FltExpMm = value;
        }

        public int AccountNbr
        { get; set; }

        public int getAccountNbr()
        {
            return AccountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.AccountNbr = value;
        }

        /// <summary>
        /// Left unset, the receipt date reads DateTime.MinValue.
        /// </summary>
        public DateTime PayReceiptDt
        { get; set; }


        public DateTime getPayReceiptDt()
        {
            return PayReceiptDt;
        }

        public void setPayReceiptDt(DateTime value)
        {
            this.PayReceiptDt = value;
        }

        public string PaymentOption
        { get; set; }

        public string getPaymentOption()
        {
            return PaymentOption;
        }

        public void setPaymentOption(string value)
        {
            this.PaymentOption = value;
        }

        /// <summary>
        /// setDba and getDba read and write DBA despite the different casing.
        /// </summary>
        public string DBA
        { get; set; }

        public void setDba(string Dba)
        {
            this.DBA = Dba;
        }

        public string getDba()
        {
            return DBA;
        }

        /// <summary>
        /// setRegistrationName and getRegistrationName read and write RegistrantName.
        /// </summary>
        public string RegistrantName
        { get; set; }

        public void setRegistrationName(string RegistrationName)
        {
            this.RegistrantName = RegistrationName;
        }

        public string getRegistrationName()
        {
            return RegistrantName;
        }

        public string OfficeId
        { get; set; }

        public string getOfficeId()
        {
            return OfficeId;
        }

        public void setOfficeId(string value)
        {
            this.OfficeId = value;
        }

        /// <summary>
        /// Decimal keeps the amount exact, so adding 0.10 ten times gives exactly 1.00.
        /// </summary>
        public decimal PrepayM
        { get; set; }

        public decimal getPrepayM()
        {
            return PrepayM;
        }

        public void setPrepayM(decimal f)
        {
            this.PrepayM = f;
        }
    }
}
