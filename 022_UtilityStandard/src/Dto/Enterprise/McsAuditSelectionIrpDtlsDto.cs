/*
 * Stores 32 values (decimals, integers of several widths and one string) and moves them between
 * instances and a single encrypted text form. Each value sits in a private field. The first 23
 * fields are reached through both a property and a get/set method pair that share the field, and
 * the last nine only through a property. getString encrypts each value on its own through
 * DtoEncryptDecrypt and joins the pieces with "##". setObject hands such text back to
 * DtoEncryptDecrypt to be split into 32 decrypted pieces, then converts and assigns them in the
 * same fixed order. The copy constructor copies another instance value by value.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Nothing in the class checks its values, so negatives or any other in-range numbers can be
    /// set through any accessor and will be written out as they are.
    /// </summary>
    public class McsAuditSelectionIrpDtlsDto
    {
        /// <summary>
        /// getString, setObject, the copy constructor and arrsize in setObject all follow this list
        /// of 32 fields in declaration order. A field added here must be added to all four, at the
        /// matching position, or later values shift into the wrong fields.
        /// </summary>
        private decimal baseFeesAmt;
        private decimal baseMlgPercent;
        private int baseMlgQ;
        private String basePercentLowerF;
        /// <summary>
        /// This is the only long field, so setObject parses its text with Convert.ToInt64, and it
        /// is exposed under the name MlgSum rather than its own name.
        /// </summary>
        private long mlgQ;
        private int prevYrAJurMtchCnt;
        /// <summary>
        /// Int16 fields such as this one hold only -32768 to 32767. setObject parses them with
        /// Convert.ToInt16, which throws OverflowException on text outside that range.
        /// </summary>
        private Int16 prevYrAddJurMtchCnt;
        private int prevYrE1JurMtchCnt;
        private int prevYrE2JurMtchCnt;
        private Int16 totalJurCnt;
        private Int16 totalMd10JurCnt;
        private Int16 totalMd100JurCnt;
        private Int16 totalMd5JurCnt;
        private int totalMlgQ;
        private Int16 totalPd100JurCnt;
        private Int16 totalPwrVehCnt;
        private int totalSameEstJurCnt;
        private Int16 totalYrAJurCnt;
        private Int16 totalYrAddJurCnt;
        private Int16 totalYrE1JurCnt;
        private Int16 totalYrE2JurCnt;
        private Int16 totalYrV10AddJurCnt;
        private int yearsAuditedCnt;
        private int totalUnit;
        private int totalHighMpgCnt;
        private int totalLowMpgCnt;
        private int totalStaticMpgCnt;
        /// <summary>
        /// Unlike the other fields ending in Cnt, this one is decimal, so it may carry a fractional
        /// part and round-trips through Convert.ToDecimal.
        /// </summary>
        private decimal totalZeroFuelCnt;
        private int totalSameMlgCnt;
        private int totalQtrCnt;
        private int totalDistinctJurCnt;
        private int totalRepMilCnt;

        /// <summary>
        /// Leaves every numeric field at zero and basePercentLowerF null; getString still works on
        /// such an instance because it writes a null string as an empty one.
        /// </summary>
        public McsAuditSelectionIrpDtlsDto()
        {
        }
        /// <summary>
        /// Copies field by field from another instance, reading through its getter methods, or its
        /// properties where a field has no getter method.
        /// </summary>
        public McsAuditSelectionIrpDtlsDto(McsAuditSelectionIrpDtlsDto mcsAuditSelectionIrpDtls)
        {
            // A null argument throws NullReferenceException on this first read, before any field
            // of the new instance is set.
            baseFeesAmt = mcsAuditSelectionIrpDtls.getBaseFeesAmt();
            baseMlgPercent = mcsAuditSelectionIrpDtls.getBaseMlgPercent();
            baseMlgQ = mcsAuditSelectionIrpDtls.getBaseMlgQ();
            // The string reference is shared between the two instances, which has no visible
            // effect because strings are immutable.
            basePercentLowerF = mcsAuditSelectionIrpDtls.getBasePercentLowerF();
            // The field mlgQ is read through getMlgSum, the accessor name used for it.
            mlgQ = mcsAuditSelectionIrpDtls.getMlgSum();
            prevYrAJurMtchCnt = mcsAuditSelectionIrpDtls.getPrevYrAJurMtchCnt();
            prevYrAddJurMtchCnt = mcsAuditSelectionIrpDtls.getPrevYrAddJurMtchCnt();
            prevYrE1JurMtchCnt = mcsAuditSelectionIrpDtls.getPrevYrE1JurMtchCnt();
            prevYrE2JurMtchCnt = mcsAuditSelectionIrpDtls.getPrevYrE2JurMtchCnt();
            totalJurCnt = mcsAuditSelectionIrpDtls.getTotalJurCnt();
            totalMd10JurCnt = mcsAuditSelectionIrpDtls.getTotalMd10JurCnt();
            totalMd100JurCnt = mcsAuditSelectionIrpDtls.getTotalMd100JurCnt();
            totalMd5JurCnt = mcsAuditSelectionIrpDtls.getTotalMd5JurCnt();
            totalMlgQ = mcsAuditSelectionIrpDtls.getTotalMlgQ();
            totalPd100JurCnt = mcsAuditSelectionIrpDtls.getTotalPd100JurCnt();
            totalPwrVehCnt = mcsAuditSelectionIrpDtls.getTotalPwrVehCnt();
            totalSameEstJurCnt = mcsAuditSelectionIrpDtls.getTotalSameEstJurCnt();
            totalYrAJurCnt = mcsAuditSelectionIrpDtls.getTotalYrAJurCnt();
            totalYrAddJurCnt = mcsAuditSelectionIrpDtls.getTotalYrAddJurCnt();
            totalYrE1JurCnt = mcsAuditSelectionIrpDtls.getTotalYrE1JurCnt();
            totalYrE2JurCnt = mcsAuditSelectionIrpDtls.getTotalYrE2JurCnt();
            totalYrV10AddJurCnt = mcsAuditSelectionIrpDtls.getTotalYrV10AddJurCnt();
            yearsAuditedCnt = mcsAuditSelectionIrpDtls.getYearsAuditedCnt();
            // From here on the source has only properties, so they are read directly; each
            // property returns its field unchanged, so the result matches a getter.
            totalUnit = mcsAuditSelectionIrpDtls.TotalUnit;
            totalHighMpgCnt = mcsAuditSelectionIrpDtls.TotalHighMpgCnt;
            totalLowMpgCnt = mcsAuditSelectionIrpDtls.TotalLowMpgCnt;
            totalStaticMpgCnt = mcsAuditSelectionIrpDtls.TotalStaticMpgCnt;
            totalZeroFuelCnt = mcsAuditSelectionIrpDtls.TotalZeroFuelCnt;
            totalSameMlgCnt = mcsAuditSelectionIrpDtls.TotalSameMlgCnt;
            totalQtrCnt = mcsAuditSelectionIrpDtls.TotalQtrCnt;
            totalDistinctJurCnt = mcsAuditSelectionIrpDtls.TotalDistinctJurCnt;
            totalRepMilCnt = mcsAuditSelectionIrpDtls.TotalRepMilCnt;
        }
        /// <summary>
        /// Each property and its get/set pair read and write the same field, so a value set through
        /// one is seen at once through the other.
        /// </summary>
        public decimal BaseFeesAmt { get => baseFeesAmt; set => baseFeesAmt = value; }
        public decimal getBaseFeesAmt() { return baseFeesAmt; }
        public void setBaseFeesAmt(decimal value) { baseFeesAmt = value; }
        public decimal BaseMlgPercent { get => baseMlgPercent; set => baseMlgPercent = value; }
        public decimal getBaseMlgPercent() { return baseMlgPercent; }
        public void setBaseMlgPercent(decimal value) { baseMlgPercent = value; }
        public int BaseMlgQ { get => baseMlgQ; set => baseMlgQ = value; }
        public int getBaseMlgQ() { return baseMlgQ; }
        public void setBaseMlgQ(int value) { baseMlgQ = value; }
        public string BasePercentLowerF { get => basePercentLowerF; set => basePercentLowerF = value; }
        public string getBasePercentLowerF() { return basePercentLowerF; }
        public void setBasePercentLowerF(string value) { basePercentLowerF = value; }
        /// <summary>
        /// The name MlgSum differs from its backing field mlgQ; both names refer to this one long
        /// value.
        /// </summary>
        public long MlgSum { get => mlgQ; set => mlgQ = value; }
        public long getMlgSum() { return mlgQ; }
        public void setMlgSum(long value) { mlgQ = value; }
        public int PrevYrAJurMtchCnt { get => prevYrAJurMtchCnt; set => prevYrAJurMtchCnt = value; }
        public int getPrevYrAJurMtchCnt() { return prevYrAJurMtchCnt; }
        public void setPrevYrAJurMtchCnt(int value) { prevYrAJurMtchCnt = value; }
        public Int16 PrevYrAddJurMtchCnt { get => prevYrAddJurMtchCnt; set => prevYrAddJurMtchCnt = value; }
        public Int16 getPrevYrAddJurMtchCnt() { return prevYrAddJurMtchCnt; }
        public void setPrevYrAddJurMtchCnt(Int16 value) { prevYrAddJurMtchCnt = value; }
        public int PrevYrE1JurMtchCnt { get => prevYrE1JurMtchCnt; set => prevYrE1JurMtchCnt = value; }
        public int getPrevYrE1JurMtchCnt() { return prevYrE1JurMtchCnt; }
        public void setPrevYrE1JurMtchCnt(int value) { prevYrE1JurMtchCnt = value; }
        public int PrevYrE2JurMtchCnt { get => prevYrE2JurMtchCnt; set => prevYrE2JurMtchCnt = value; }
        public int getPrevYrE2JurMtchCnt() { return prevYrE2JurMtchCnt; }
        public void setPrevYrE2JurMtchCnt(int value) { prevYrE2JurMtchCnt = value; }
        public Int16 TotalJurCnt { get => totalJurCnt; set => totalJurCnt = value; }
        public Int16 getTotalJurCnt() { return totalJurCnt; }
        public void setTotalJurCnt(Int16 value) { totalJurCnt = value; }
        public Int16 TotalMd10JurCnt { get => totalMd10JurCnt; set => totalMd10JurCnt = value; }
        public Int16 getTotalMd10JurCnt() { return totalMd10JurCnt; }
        public void setTotalMd10JurCnt(Int16 value) { totalMd10JurCnt = value; }
        public Int16 TotalMd100JurCnt { get => totalMd100JurCnt; set => totalMd100JurCnt = value; }
        public Int16 getTotalMd100JurCnt() { return totalMd100JurCnt; }
        public void setTotalMd100JurCnt(Int16 value) { totalMd100JurCnt = value; }
        public Int16 TotalMd5JurCnt { get => totalMd5JurCnt; set => totalMd5JurCnt = value; }
        public Int16 getTotalMd5JurCnt() { return totalMd5JurCnt; }
        public void setTotalMd5JurCnt(Int16 value) { totalMd5JurCnt = value; }
        public int TotalMlgQ { get => totalMlgQ; set => totalMlgQ = value; }
        public int getTotalMlgQ() { return totalMlgQ; }
        public void setTotalMlgQ(int value) { totalMlgQ = value; }
        public Int16 TotalPd100JurCnt { get => totalPd100JurCnt; set => totalPd100JurCnt = value; }
        public Int16 getTotalPd100JurCnt() { return totalPd100JurCnt; }
        public void setTotalPd100JurCnt(Int16 value) { totalPd100JurCnt = value; }
        public Int16 TotalPwrVehCnt { get => totalPwrVehCnt; set => totalPwrVehCnt = value; }
        public Int16 getTotalPwrVehCnt() { return totalPwrVehCnt; }
        public void setTotalPwrVehCnt(Int16 value) { totalPwrVehCnt = value; }
        public int TotalSameEstJurCnt { get => totalSameEstJurCnt; set => totalSameEstJurCnt = value; }
        public int getTotalSameEstJurCnt() { return totalSameEstJurCnt; }
        public void setTotalSameEstJurCnt(int value) { totalSameEstJurCnt = value; }
        public Int16 TotalYrAJurCnt { get => totalYrAJurCnt; set => totalYrAJurCnt = value; }
        public Int16 getTotalYrAJurCnt() { return totalYrAJurCnt; }
        public void setTotalYrAJurCnt(Int16 value) { totalYrAJurCnt = value; }
        public Int16 TotalYrAddJurCnt { get => totalYrAddJurCnt; set => totalYrAddJurCnt = value; }
        public Int16 getTotalYrAddJurCnt() { return totalYrAddJurCnt; }
        public void setTotalYrAddJurCnt(Int16 value) { totalYrAddJurCnt = value; }
        public Int16 TotalYrE1JurCnt { get => totalYrE1JurCnt; set => totalYrE1JurCnt = value; }
        public Int16 getTotalYrE1JurCnt() { return totalYrE1JurCnt; }
        public void setTotalYrE1JurCnt(Int16 value) { totalYrE1JurCnt = value; }
        public Int16 TotalYrE2JurCnt { get => totalYrE2JurCnt; set => totalYrE2JurCnt = value; }
        public Int16 getTotalYrE2JurCnt() { return totalYrE2JurCnt; }
        public void setTotalYrE2JurCnt(Int16 value) { totalYrE2JurCnt = value; }
        public Int16 TotalYrV10AddJurCnt { get => totalYrV10AddJurCnt; set => totalYrV10AddJurCnt = value; }
        public Int16 getTotalYrV10AddJurCnt() { return totalYrV10AddJurCnt; }
        public void setTotalYrV10AddJurCnt(Int16 value) { totalYrV10AddJurCnt = value; }
        public int YearsAuditedCnt { get => yearsAuditedCnt; set => yearsAuditedCnt = value; }
        public int getYearsAuditedCnt() { return yearsAuditedCnt; }
        public void setYearsAuditedCnt(int value) { yearsAuditedCnt = value; }
        /// <summary>
        /// These last nine values have properties only, with no get/set methods, and getString and
        /// setObject mostly reach their fields directly.
        /// </summary>
        public int TotalUnit { get => totalUnit; set => totalUnit = value; }
        public int TotalHighMpgCnt { get => totalHighMpgCnt; set => totalHighMpgCnt = value; }
        public int TotalLowMpgCnt { get => totalLowMpgCnt; set => totalLowMpgCnt = value; }
        public int TotalStaticMpgCnt { get => totalStaticMpgCnt; set => totalStaticMpgCnt = value; }
        public decimal TotalZeroFuelCnt { get => totalZeroFuelCnt; set => totalZeroFuelCnt = value; }
        public int TotalSameMlgCnt { get => totalSameMlgCnt; set => totalSameMlgCnt = value; }
        public int TotalQtrCnt { get => totalQtrCnt; set => totalQtrCnt = value; }
        public int TotalDistinctJurCnt { get => totalDistinctJurCnt; set => totalDistinctJurCnt = value; }
        public int TotalRepMilCnt { get => totalRepMilCnt; set => totalRepMilCnt = value; }

        /// <summary>
        /// Builds the text by encrypting each value separately and appending "##" after every
        /// piece, the last one included, so an instance yields 32 encrypted pieces followed by 32
        /// separators. Numbers become text through Convert.ToString, which uses the current
        /// culture. A decimal 12.5 becomes "12,5" under a culture with a comma decimal separator,
        /// so setObject must parse it under a matching culture.
        /// </summary>
        public string getString()
        {
            string returnString = "";
            // A new DtoEncryptDecrypt is created for each call and not kept on the instance.
            DtoEncryptDecrypt objEnc = new DtoEncryptDecrypt();
            try
            {
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getBaseFeesAmt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getBaseMlgPercent())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getBaseMlgQ())) + "##";
                // A null basePercentLowerF is encrypted as an empty string, and a non-null one is
                // trimmed first, so leading and trailing spaces are not written out.
                returnString = returnString + objEnc.stringEncryption(getBasePercentLowerF() == null ? "" : getBasePercentLowerF().Trim()) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getMlgSum())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getPrevYrAJurMtchCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getPrevYrAddJurMtchCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getPrevYrE1JurMtchCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getPrevYrE2JurMtchCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalJurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalMd10JurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalMd100JurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalMd5JurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalMlgQ())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalPd100JurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalPwrVehCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalSameEstJurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalYrAJurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalYrAddJurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalYrE1JurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalYrE2JurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getTotalYrV10AddJurCnt())) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(getYearsAuditedCnt())) + "##";
                // TotalUnit is read through its property while the lines after it read fields
                // directly; both give the same value.
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(TotalUnit)) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(totalHighMpgCnt)) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(totalLowMpgCnt)) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(totalStaticMpgCnt)) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(totalZeroFuelCnt)) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(totalSameMlgCnt)) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(totalQtrCnt)) + "##";
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(totalDistinctJurCnt)) + "##";
                // The final piece is followed by "##" like the others, so the text always ends
                // with the separator.
                returnString = returnString + objEnc.stringEncryption(Convert.ToString(totalRepMilCnt)) + "##";
            }
            catch (Exception e)
            {
                // Rethrows the caught exception object to the caller, so no partly built string is
                // ever returned.
                throw e;
            }
            return returnString;
        }

        /// <summary>
        /// Restores all 32 fields from text in the form getString writes. Splitting and decryption
        /// happen inside stringDecryption, which is asked for arrsize pieces. The pieces are then
        /// assigned by position in the order getString wrote them, so the two methods must list the
        /// fields identically.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of values getString writes, 32 here; the last read below uses
            // index 31.
            int arrsize = 32;
            // This array is replaced by the one stringDecryption returns a few lines below.
            String[] arrString = new string[arrsize];
            DtoEncryptDecrypt objEnc = new DtoEncryptDecrypt();
            try
            {
                // Post-increment makes the first read use index 0 and each later read the next
                // slot. If the returned array has fewer than 32 elements, indexing throws
                // IndexOutOfRangeException.
                int i = 0;

                arrString = objEnc.stringDecryption(tempString, arrsize);

                // Convert.ToDecimal and the integer conversions below return 0 for a null element
                // but throw FormatException for empty or non-numeric text. They parse with the
                // current culture, matching how getString formatted the numbers.
                setBaseFeesAmt(Convert.ToDecimal(arrString[i++]));
                setBaseMlgPercent(Convert.ToDecimal(arrString[i++]));
                setBaseMlgQ(Convert.ToInt32(arrString[i++]));
                // The decrypted string is assigned as it is, without conversion, trimming or a
                // null check.
                setBasePercentLowerF(arrString[i++]);
                // Parsed as a 64-bit integer to match the long field behind MlgSum.
                setMlgSum(Convert.ToInt64(arrString[i++]));
                setPrevYrAJurMtchCnt(Convert.ToInt32(arrString[i++]));
                // Text outside the Int16 range throws OverflowException here and in every other
                // ToInt16 call below.
                setPrevYrAddJurMtchCnt(Convert.ToInt16(arrString[i++]));
                setPrevYrE1JurMtchCnt(Convert.ToInt32(arrString[i++]));
                setPrevYrE2JurMtchCnt(Convert.ToInt32(arrString[i++]));
                setTotalJurCnt(Convert.ToInt16(arrString[i++]));
                setTotalMd10JurCnt(Convert.ToInt16(arrString[i++]));
                setTotalMd100JurCnt(Convert.ToInt16(arrString[i++]));
                setTotalMd5JurCnt(Convert.ToInt16(arrString[i++]));
                setTotalMlgQ(Convert.ToInt32(arrString[i++]));
                setTotalPd100JurCnt(Convert.ToInt16(arrString[i++]));
                setTotalPwrVehCnt(Convert.ToInt16(arrString[i++]));
                setTotalSameEstJurCnt(Convert.ToInt32(arrString[i++]));
                setTotalYrAJurCnt(Convert.ToInt16(arrString[i++]));
                setTotalYrAddJurCnt(Convert.ToInt16(arrString[i++]));
                setTotalYrE1JurCnt(Convert.ToInt16(arrString[i++]));
                setTotalYrE2JurCnt(Convert.ToInt16(arrString[i++]));
                setTotalYrV10AddJurCnt(Convert.ToInt16(arrString[i++]));
                setYearsAuditedCnt(Convert.ToInt32(arrString[i++]));
                // Set through the property, while the remaining values go straight into their
                // fields; the effect is the same either way.
                TotalUnit = Convert.ToInt32(arrString[i++]);
                totalHighMpgCnt = Convert.ToInt32(arrString[i++]);
                totalLowMpgCnt = Convert.ToInt32(arrString[i++]);
                totalStaticMpgCnt = Convert.ToInt32(arrString[i++]);
                // Parsed as decimal to match the decimal field, so a fractional value written by
                // getString survives the round trip.
                totalZeroFuelCnt = Convert.ToDecimal(arrString[i++]);
                totalSameMlgCnt = Convert.ToInt32(arrString[i++]);
                totalQtrCnt = Convert.ToInt32(arrString[i++]);
                totalDistinctJurCnt = Convert.ToInt32(arrString[i++]);
                totalRepMilCnt = Convert.ToInt32(arrString[i++]);
            }
            catch (Exception e)
            {
                // If a conversion fails partway, fields assigned before it keep their new values
                // and later ones keep their old values. The exception then goes to the caller.
                throw e;
            }
        }
    }
}
