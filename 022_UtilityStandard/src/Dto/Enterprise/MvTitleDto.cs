/*
 * Holds thirty-three values in private fields behind plain get/set properties, and converts them
 * to and from one delimited text string. getString turns each field into text in declaration
 * order: null becomes empty, strings are trimmed, DateTime.MinValue becomes empty, and ints and
 * decimals go through Convert.ToString. Each piece is encrypted with
 * DtoEncryptDecrypt.stringEncryption and followed by "##". setObject gives such text and the count
 * 33 to stringDecryption, then assigns the entries back in that order, parsing ints, decimals and
 * dates. The field order, the count and the copy constructor must change together, and the text
 * for decimals and dates depends on the current culture at both ends.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvTitleDto
    {
        /// <summary>
        /// Each DateTime field here starts at DateTime.MinValue, which getString writes as empty
        /// text instead of a date.
        /// </summary>
        private DateTime createTs = DateTime.MinValue;
        private string createUserid;
        private string instantTitlePrint;
        private string invtProdNbr;
        private DateTime lastUpdTs = DateTime.MinValue;
        private string lastUpdUserid;
        private string odoCd;
        private string odoLeg;
        /// <summary>
        /// Ints and decimals start at zero whether or not an initializer is written, and getString
        /// always writes them as numbers, never as empty text.
        /// </summary>
        private int odoRdg = 0;
        private string oosJur;
        private DateTime purchaseDt = DateTime.MinValue;
        /// <summary>
        /// Decimals keep their scale through Convert.ToString, so SalePrice = 12.50m is written as
        /// "12.50" under a culture that uses a period as its decimal separator.
        /// </summary>
        private decimal salePrice = 0;
        private decimal salvagePercent = 0;
        /// <summary>
        /// There is no initializer; it starts at 0 like odoRdg and is copied and serialized the
        /// same way.
        /// </summary>
        private int srvcTransId;
        private string taxExemptChar;
        private string titleAppCnty;
        private string titleCancelRsn;
        private string titleDupInd;
        private DateTime titleIssueTs = DateTime.MinValue;
        private string titleNbr;
        private DateTime titlePrintTs = DateTime.MinValue;
        private string titleStatInd;
        private DateTime titleStatTs = DateTime.MinValue;
        private int titleSuf = 0;
        private string titleTypInd;
        private string trFrmJur;
        private string trFrmTitle;
        private string trToJur;
        private string trToTitle;
        /// <summary>
        /// Also a decimal with no initializer, so a fresh object writes it as "0".
        /// </summary>
        private decimal tradeVal;
        private string vehCondF;
        /// <summary>
        /// Starts at 0; getString writes it with Convert.ToString and setObject parses it back with
        /// Convert.ToInt32.
        /// </summary>
        private int vehId;
        private string workstationId;


        /// <summary>
        /// All strings start null and all dates at DateTime.MinValue, which getString turns into
        /// empty entries; ints and decimals give "0".
        /// </summary>
        public MvTitleDto()
        {

        }

        /// <summary>
        /// Copy 新增資料 
        /// </summary>
        /// <param name="mvTitle"></param>
        public MvTitleDto(MvTitleDto mvTitle)
        {
            // Copies all thirty-three fields through the source's getters, so a null source throws
            // NullReferenceException on this first read. Decimals, ints and dates are value types
            // and are copied outright, and the shared strings are immutable, so later changes to
            // either object leave the other unchanged.
            this.createTs = mvTitle.CreateTs;
            this.createUserid = mvTitle.CreateUserid;
            this.instantTitlePrint = mvTitle.InstantTitlePrint;
            this.invtProdNbr = mvTitle.InvtProdNbr;
            this.lastUpdTs = mvTitle.LastUpdTs;
            this.lastUpdUserid = mvTitle.LastUpdUserid;
            this.odoCd = mvTitle.OdoCd;
            this.odoLeg = mvTitle.OdoLeg;
            this.odoRdg = mvTitle.OdoRdg;
            this.oosJur = mvTitle.OosJur;
            this.purchaseDt = mvTitle.PurchaseDt;
            this.salePrice = mvTitle.SalePrice;
            this.salvagePercent = mvTitle.SalvagePercent;
            this.srvcTransId = mvTitle.SrvcTransId;
            this.taxExemptChar = mvTitle.TaxExemptChar;
            this.titleAppCnty = mvTitle.TitleAppCnty;
            this.titleCancelRsn = mvTitle.TitleCancelRsn;
            this.titleDupInd = mvTitle.TitleDupInd;
            this.titleIssueTs = mvTitle.TitleIssueTs;
            this.titleNbr = mvTitle.TitleNbr;
            this.titlePrintTs = mvTitle.TitlePrintTs;
            this.titleStatInd = mvTitle.TitleStatInd;
            this.titleStatTs = mvTitle.TitleStatTs;
            this.titleSuf = mvTitle.TitleSuf;
            this.titleTypInd = mvTitle.TitleTypInd;
            this.trFrmJur = mvTitle.TrFrmJur;
            this.trFrmTitle = mvTitle.TrFrmTitle;
            this.trToJur = mvTitle.TrToJur;
            this.trToTitle = mvTitle.TrToTitle;
            this.tradeVal = mvTitle.TradeVal;
            this.vehCondF = mvTitle.VehCondF;
            this.vehId = mvTitle.VehId;
            this.workstationId = mvTitle.WorkstationId;
        }

        /// <summary>
        /// Property - CreateTs
        /// </summary>
        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }
            set
            {
                createTs = value;
            }

        }

        /// <summary>
        /// Property - CreateUserid
        /// </summary>
        public string CreateUserid
        {
            get
            {
                return createUserid;
            }
            set
            {
                createUserid = value;
            }

        }

        /// <summary>
        /// Property - InstantTitlePrint
        /// </summary>
        public string InstantTitlePrint
        {
            get
            {
                return instantTitlePrint;
            }
            set
            {
                instantTitlePrint = value;
            }

        }

        /// <summary>
        /// Property - InvtProdNbr
        /// </summary>
        public string InvtProdNbr
        {
            get
            {
                return invtProdNbr;
            }
            set
            {
                invtProdNbr = value;
            }

        }

        /// <summary>
        /// Property - LastUpdTs
        /// </summary>
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                lastUpdTs = value;
            }

        }

        /// <summary>
        /// Property - LastUpdUserid
        /// </summary>
        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                lastUpdUserid = value;
            }

        }

        /// <summary>
        /// Property - OdoCd
        /// </summary>
        public string OdoCd
        {
            get
            {
                return odoCd;
            }
            set
            {
                odoCd = value;
            }

        }

        /// <summary>
        /// Property - OdoLeg
        /// </summary>
        public string OdoLeg
        {
            get
            {
                return odoLeg;
            }
            set
            {
                odoLeg = value;
            }

        }

        /// <summary>
        /// Property - OdoRdg
        /// </summary>
        public int OdoRdg
        {
            get
            {
                return odoRdg;
            }
            set
            {
                odoRdg = value;
            }

        }

        /// <summary>
        /// Property - OosJur
        /// </summary>
        public string OosJur
        {
            get
            {
                return oosJur;
            }
            set
            {
                oosJur = value;
            }

        }

        /// <summary>
        /// Property - PurchaseDt
        /// </summary>
        public DateTime PurchaseDt
        {
            get
            {
                return purchaseDt;
            }
            // Setting DateTime.MinValue here makes getString write an empty entry, the same as
            // never setting the value.
            set
            {
                purchaseDt = value;
            }

        }

        /// <summary>
        /// Property - SalePrice
        /// </summary>
        public decimal SalePrice
        {
            get
            {
                return salePrice;
            }
            // The setter stores any decimal as given, with no range or scale check, so -3.5m is
            // serialized as "-3.5" under a period-separator culture.
            set
            {
                salePrice = value;
            }

        }

        /// <summary>
        /// Property - SalvagePercent
        /// </summary>
        public decimal SalvagePercent
        {
            get
            {
                return salvagePercent;
            }
            set
            {
                salvagePercent = value;
            }

        }

        /// <summary>
        /// Property - SrvcTransId
        /// </summary>
        public int SrvcTransId
        {
            get
            {
                return srvcTransId;
            }
            set
            {
                srvcTransId = value;
            }

        }

        /// <summary>
        /// Property - TaxExemptChar
        /// </summary>
        public string TaxExemptChar
        {
            get
            {
                return taxExemptChar;
            }
            set
            {
                taxExemptChar = value;
            }

        }

        /// <summary>
        /// Property - TitleAppCnty
        /// </summary>
        public string TitleAppCnty
        {
            get
            {
                return titleAppCnty;
            }
            set
            {
                titleAppCnty = value;
            }

        }

        /// <summary>
        /// Property - TitleCancelRsn
        /// </summary>
        public string TitleCancelRsn
        {
            get
            {
                return titleCancelRsn;
            }
            set
            {
                titleCancelRsn = value;
            }

        }

        /// <summary>
        /// Property - TitleDupInd
        /// </summary>
        public string TitleDupInd
        {
            get
            {
                return titleDupInd;
            }
            set
            {
                titleDupInd = value;
            }

        }

        /// <summary>
        /// Property - TitleIssueTs
        /// </summary>
        public DateTime TitleIssueTs
        {
            get
            {
                return titleIssueTs;
            }
            // Like every date here, leaving this at DateTime.MinValue gives an empty entry in
            // getString's output.
            set
            {
                titleIssueTs = value;
            }

        }

        /// <summary>
        /// Property - TitleNbr
        /// </summary>
        public string TitleNbr
        {
            get
            {
                return titleNbr;
            }
            set
            {
                titleNbr = value;
            }

        }

        /// <summary>
        /// Property - TitlePrintTs
        /// </summary>
        public DateTime TitlePrintTs
        {
            get
            {
                return titlePrintTs;
            }
            set
            {
                titlePrintTs = value;
            }

        }

        /// <summary>
        /// Property - TitleStatInd
        /// </summary>
        public string TitleStatInd
        {
            get
            {
                return titleStatInd;
            }
            set
            {
                titleStatInd = value;
            }

        }

        /// <summary>
        /// Property - TitleStatTs
        /// </summary>
        public DateTime TitleStatTs
        {
            get
            {
                return titleStatTs;
            }
            set
            {
                titleStatTs = value;
            }

        }

        /// <summary>
        /// Property - TitleSuf
        /// </summary>
        public int TitleSuf
        {
            get
            {
                return titleSuf;
            }
            set
            {
                titleSuf = value;
            }

        }

        /// <summary>
        /// Property - TitleTypInd
        /// </summary>
        public string TitleTypInd
        {
            get
            {
                return titleTypInd;
            }
            set
            {
                titleTypInd = value;
            }

        }

        /// <summary>
        /// Property - TrFrmJur
        /// </summary>
        public string TrFrmJur
        {
            get
            {
                return trFrmJur;
            }
            set
            {
                trFrmJur = value;
            }

        }

        /// <summary>
        /// Property - TrFrmTitle
        /// </summary>
        public string TrFrmTitle
        {
            get
            {
                return trFrmTitle;
            }
            set
            {
                trFrmTitle = value;
            }

        }

        /// <summary>
        /// Property - TrToJur
        /// </summary>
        public string TrToJur
        {
            get
            {
                return trToJur;
            }
            set
            {
                trToJur = value;
            }

        }

        /// <summary>
        /// Property - TrToTitle
        /// </summary>
        public string TrToTitle
        {
            get
            {
                return trToTitle;
            }
            set
            {
                trToTitle = value;
            }

        }

        /// <summary>
        /// Property - TradeVal
        /// </summary>
        public decimal TradeVal
        {
            get
            {
                return tradeVal;
            }
            set
            {
                tradeVal = value;
            }

        }

        /// <summary>
        /// Property - VehCondF
        /// </summary>
        public string VehCondF
        {
            get
            {
                return vehCondF;
            }
            set
            {
                vehCondF = value;
            }

        }

        /// <summary>
        /// Property - VehId
        /// </summary>
        public int VehId
        {
            get
            {
                return vehId;
            }
            set
            {
                vehId = value;
            }

        }

        /// <summary>
        /// Property - WorkstationId
        /// </summary>
        public string WorkstationId
        {
            get
            {
                return workstationId;
            }
            set
            {
                workstationId = value;
            }

        }

        /// <summary>
        /// Writes thirty-three entries in declaration order, each the encrypted text of one field
        /// followed by "##"; setObject depends on exactly this order.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            // A new helper is created on each call, and nothing is cached on the DTO.
            DtoEncryptDecrypt dtoEncry = new DtoEncryptDecrypt();
            try
            {

                // Unset dates become empty text. Any other date uses DateTime.ToString() in the
                // current culture's default format, so the same date yields different text under
                // different cultures.
                tempString += dtoEncry.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                // Null becomes empty text and other strings are trimmed, so " AB " is read back as
                // "AB".
                tempString += dtoEncry.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(InstantTitlePrint == null ? "" : InstantTitlePrint.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(InvtProdNbr == null ? "" : InvtProdNbr.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += dtoEncry.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(OdoCd == null ? "" : OdoCd.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(OdoLeg == null ? "" : OdoLeg.Trim()) + "##";
                // Ints never produce empty text: OdoRdg = 0 is written as "0".
                tempString += dtoEncry.stringEncryption(Convert.ToString(OdoRdg)) + "##";
                tempString += dtoEncry.stringEncryption(OosJur == null ? "" : OosJur.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(PurchaseDt == System.DateTime.MinValue ? "" : PurchaseDt.ToString()) + "##";
                // Convert.ToString on a decimal uses the current culture's separator: 1234.5m
                // gives "1234.5" where the period is the separator and "1234,5" where the comma
                // is. Convert.ToDecimal in setObject also parses by the current culture, so both
                // ends need the same separator.
                tempString += dtoEncry.stringEncryption(Convert.ToString(SalePrice)) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(SalvagePercent)) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(SrvcTransId)) + "##";
                tempString += dtoEncry.stringEncryption(TaxExemptChar == null ? "" : TaxExemptChar.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TitleAppCnty == null ? "" : TitleAppCnty.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TitleCancelRsn == null ? "" : TitleCancelRsn.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TitleDupInd == null ? "" : TitleDupInd.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TitleIssueTs == System.DateTime.MinValue ? "" : TitleIssueTs.ToString()) + "##";
                tempString += dtoEncry.stringEncryption(TitleNbr == null ? "" : TitleNbr.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TitlePrintTs == System.DateTime.MinValue ? "" : TitlePrintTs.ToString()) + "##";
                tempString += dtoEncry.stringEncryption(TitleStatInd == null ? "" : TitleStatInd.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TitleStatTs == System.DateTime.MinValue ? "" : TitleStatTs.ToString()) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(TitleSuf)) + "##";
                tempString += dtoEncry.stringEncryption(TitleTypInd == null ? "" : TitleTypInd.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TrFrmJur == null ? "" : TrFrmJur.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TrFrmTitle == null ? "" : TrFrmTitle.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TrToJur == null ? "" : TrToJur.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(TrToTitle == null ? "" : TrToTitle.Trim()) + "##";
                // Uses the same culture-dependent formatting as SalePrice; TradeVal = 0 is written
                // as "0".
                tempString += dtoEncry.stringEncryption(Convert.ToString(TradeVal)) + "##";
                tempString += dtoEncry.stringEncryption(VehCondF == null ? "" : VehCondF.Trim()) + "##";
                tempString += dtoEncry.stringEncryption(Convert.ToString(VehId)) + "##";
                // The thirty-third and last entry is followed by "##" like the rest, so the output
                // ends with the delimiter.
                tempString += dtoEncry.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";


                return tempString;
            }
            catch (Exception ex)
            {
                // Failures from encryption or conversion reach the caller, and no partial string
                // is returned.
                throw ex;
            }
        }


        /// <summary>
        /// Overwrites every property from text produced by getString. If a parse throws partway,
        /// the properties assigned before it keep their new values.
        /// </summary>
        public void setObject(String tempString)
        {
            // Equals the thirty-three fields getString writes, and it is passed to
            // stringDecryption with the text.
            int fieldCount = 33;
            String[] tempArray = new String[fieldCount];
            DtoEncryptDecrypt dtoEncry = new DtoEncryptDecrypt();

            try
            {

                int count = 0;
                // The returned array replaces the one allocated above: index 0 is CreateTs and
                // index 32 is WorkstationId.
                tempArray = dtoEncry.stringDecryption(tempString, fieldCount);

                // Each count++ line reads the next entry, so the assignment order must follow
                // getString exactly. Swapping two string lines misplaces their values with no
                // error, while a shift that reaches a numeric line usually throws.
                this.CreateTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.CreateUserid = tempArray[count++];
                this.InstantTitlePrint = tempArray[count++];
                this.InvtProdNbr = tempArray[count++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.LastUpdUserid = tempArray[count++];
                this.OdoCd = tempArray[count++];
                this.OdoLeg = tempArray[count++];
                // Convert.ToInt32 returns 0 for a null entry but throws FormatException for empty
                // or non-numeric text.
                this.OdoRdg = Convert.ToInt32(tempArray[count++]);
                this.OosJur = tempArray[count++];
                this.PurchaseDt = StringUtil.ConvertToDateTime(tempArray[count++]);
                // Convert.ToDecimal parses with the current culture. For example, "12,50" written
                // under a comma-decimal culture is read as 1250 where the comma is a group
                // separator.
                this.SalePrice = Convert.ToDecimal(tempArray[count++]);
                this.SalvagePercent = Convert.ToDecimal(tempArray[count++]);
                // Entry 13; reading it as an int relies on getString having written SrvcTransId in
                // this same position.
                this.SrvcTransId = Convert.ToInt32(tempArray[count++]);
                this.TaxExemptChar = tempArray[count++];
                this.TitleAppCnty = tempArray[count++];
                this.TitleCancelRsn = tempArray[count++];
                this.TitleDupInd = tempArray[count++];
                // StringUtil.ConvertToDateTime receives the text getString wrote, which is empty
                // for a date that was DateTime.MinValue.
                this.TitleIssueTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.TitleNbr = tempArray[count++];
                this.TitlePrintTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                this.TitleStatInd = tempArray[count++];
                this.TitleStatTs = StringUtil.ConvertToDateTime(tempArray[count++]);
                // Entry 23; TitleSuf was written with Convert.ToString, so Convert.ToInt32 reads
                // it back.
                this.TitleSuf = Convert.ToInt32(tempArray[count++]);
                this.TitleTypInd = tempArray[count++];
                this.TrFrmJur = tempArray[count++];
                this.TrFrmTitle = tempArray[count++];
                this.TrToJur = tempArray[count++];
                this.TrToTitle = tempArray[count++];
                // Uses the same culture-dependent decimal parsing as SalePrice.
                this.TradeVal = Convert.ToDecimal(tempArray[count++]);
                this.VehCondF = tempArray[count++];
                this.VehId = Convert.ToInt32(tempArray[count++]);
                // Reads index 32; count ends at 33, equal to fieldCount.
                this.WorkstationId = tempArray[count++];


            }
            catch (Exception ex)
            {
                // Rethrows to the caller, and properties set before the failure are not rolled
                // back.
                throw ex;
            }
        }
    }
}
