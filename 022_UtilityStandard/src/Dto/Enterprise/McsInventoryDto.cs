/*
 * Carries one inventory record between layers and converts it to and from a single text form.
 * getString encrypts each of 22 values in a fixed order and appends "##" after each one. setObject
 * passes such a string to DtoEncryptDecrypt.stringDecryption and assigns the returned pieces back
 * by position. The two methods share only that order, so adding, removing or moving a value means
 * changing both to match. The copy constructor duplicates the serialized fields but not the lookup
 * and batch values.
 */
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Date fields that are never set hold DateTime.MinValue, the default for DateTime, and
    /// getString writes that value as an empty string.
    /// </summary>
    public class McsInventoryDto
    {
        private int accountNbr = 0;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private short flExpCcyy = 0;
        private short prodExpCcyy = 0;
        private short flExpMm = 0;
        private short flNbr = 0;
        private string plateIssueLocInd;
        private string prodCntlNbr;
        private DateTime prodIssueDt;
        private string prodStatusInd;
        private string prodType;
        private DateTime statusEffDt;
        private short supNbr = 0;
        private string unitNbrInd = "";
        private string userIdInv;
        private string appType;
        private int vehId = 0;
        private string toInvID;
        /// <summary>
        /// ToInvID, Total, NxtAvlId, BatchResponse and VINId appear in neither getString nor
        /// setObject, so they are lost on a round trip through the encrypted string.
        /// </summary>
        private int total;
        private string nxtAvlId;
        private BatchResponse batchResponse;
        private string vinId;
        private string officeId;
        private string workStationId;
        private int groupId = 0;

        public McsInventoryDto()
        {
        }

        /// <summary>
        /// Copies another instance field by field. toInvID, total, nxtAvlId, batchResponse and
        /// vinId are not copied and keep their defaults. A null argument throws
        /// NullReferenceException at the first read.
        /// </summary>
        public McsInventoryDto(McsInventoryDto mcsInventory)
        {
            prodCntlNbr = mcsInventory.prodCntlNbr;
            prodType = mcsInventory.prodType;
            appType = mcsInventory.appType;
            accountNbr = mcsInventory.accountNbr;
            flNbr = mcsInventory.flNbr;
            flExpCcyy = mcsInventory.flExpCcyy;
            flExpMm = mcsInventory.flExpMm;
            supNbr = mcsInventory.supNbr;
            vehId = mcsInventory.vehId;
            userIdInv = mcsInventory.userIdInv;
            prodIssueDt = mcsInventory.prodIssueDt;
            prodStatusInd = mcsInventory.prodStatusInd;
            statusEffDt = mcsInventory.statusEffDt;
            prodExpCcyy = mcsInventory.prodExpCcyy;
            plateIssueLocInd = mcsInventory.plateIssueLocInd;
            unitNbrInd = mcsInventory.unitNbrInd;
            workStationId = mcsInventory.workStationId;
            lastUpdTs = mcsInventory.lastUpdTs;
            lastUpdUserid = mcsInventory.lastUpdUserid;
            officeId = mcsInventory.officeId;
            groupId = mcsInventory.groupId;
            prodSubType = mcsInventory.prodSubType;
        }

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public short FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }

        public short ProdExpCcyy
        {
            get { return prodExpCcyy; }
            set { prodExpCcyy = value; }
        }

        public short FlExpMm
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }

        public short FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public string PlateIssueLocInd
        {
            get { return plateIssueLocInd; }
            set { plateIssueLocInd = value; }
        }

        public string ProdCntlNbr
        {
            get { return prodCntlNbr; }
            set { prodCntlNbr = value; }
        }

        public DateTime ProdIssueDt
        {
            get { return prodIssueDt; }
            set { prodIssueDt = value; }
        }

        public string ProdStatusInd
        {
            get { return prodStatusInd; }
            set { prodStatusInd = value; }
        }

        public string ProdType
        {
            get { return prodType; }
            set { prodType = value; }
        }

        public DateTime StatusEffDt
        {
            get { return statusEffDt; }
            set { statusEffDt = value; }
        }

        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public string UnitNbrInd
        {
            get { return unitNbrInd; }
            set { unitNbrInd = value; }
        }
        public string UserIdInv
        {
            get { return userIdInv; }
            set { userIdInv = value; }
        }

        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

        public int VehId
        {
            get { return vehId; }
            set { vehId = value; }
        }
        public string ToInvID
        {
            get { return toInvID; }
            set { toInvID = value; }
        }
        public int Total
        {
            get { return total; }
            set { total = value; }
        }
        public string NxtAvlId
        {
            get { return nxtAvlId; }
            set { nxtAvlId = value; }
        }

        public String VINId
        {
            get { return vinId; }
            set { vinId = value; }
        }
        public BatchResponse BatchResponse
        {
            get { return batchResponse; }
            set { batchResponse = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public string WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        public int GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }
        /// <summary>
        /// This auto-property has a lowercase name. It is the last value written by getString and
        /// read by setObject, and the copy constructor copies it too.
        /// </summary>
        public string prodSubType { get; set; }
        /// <summary>
        /// Each value is converted to text, encrypted on its own and followed by "##", so the
        /// result also ends with "##". For example, AccountNbr 1234 becomes "1234", is encrypted,
        /// then gets "##". A fresh instance still yields 22 segments, with numbers as "0" and most
        /// strings and dates as empty.
        /// </summary>
        public string getString()
        {
            string argval = "";
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();

            try
            {
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(AccountNbr)) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(FlExpCcyy)) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(FlExpMm)) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(FlNbr)) + "##";
                // DateTime.ToString() uses the current culture's format, so the
                // StringUtil.ConvertToDateTime call in setObject must read whatever text this
                // produces for a round trip to work.
                argval = argval + dtoEncDec.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
                // Strings are trimmed before encryption and null becomes "", so leading and
                // trailing spaces are lost on a round trip.
                argval = argval + dtoEncDec.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption((PlateIssueLocInd == null) ? "" : PlateIssueLocInd.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption((ProdCntlNbr == null) ? "" : ProdCntlNbr.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption((ProdIssueDt == DateTime.MinValue) ? "" : ProdIssueDt.ToString()) + "##";
                argval = argval + dtoEncDec.stringEncryption((ProdStatusInd == null) ? "" : ProdStatusInd.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption((ProdType == null) ? "" : ProdType.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption((StatusEffDt == DateTime.MinValue) ? "" : StatusEffDt.ToString()) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(SupNbr)) + "##";
                argval = argval + dtoEncDec.stringEncryption((UnitNbrInd == null) ? "" : UnitNbrInd.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption((UserIdInv == null) ? "" : UserIdInv.Trim()) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(VehId)) + "##";
                argval = argval + dtoEncDec.stringEncryption((AppType == null) ? "" : AppType.Trim()) + "##";
                // OfficeId and WorkStationId go through Convert.ToString instead of the null check
                // and Trim used for the other strings. Their spaces are therefore kept, and a null
                // is passed on as is.
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(OfficeId)) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(WorkStationId)) + "##";
                // ProdExpCcyy is written after WorkStationId, not next to FlExpCcyy, and setObject
                // reads it from that same position.
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(ProdExpCcyy)) + "##";
                argval = argval + dtoEncDec.stringEncryption(System.Convert.ToString(GroupId)) + "##";
                argval = argval + dtoEncDec.stringEncryption((prodSubType == null) ? "" : prodSubType.Trim()) + "##";
            }
            catch (Exception errorException)
            {
                throw errorException;
            }
            return argval;
        }

        /// <summary>
        /// Rebuilds this instance from a string produced by getString, reading values by index in
        /// the same order. Numeric slots use Convert.ToInt32 or ToInt16. These throw
        /// FormatException on text that is not a number, such as "", and OverflowException when a
        /// value is out of range, such as "40000" for a short. If a conversion throws, properties
        /// assigned before it keep their new values and later ones keep their old values.
        /// </summary>
        public void setObject(string tempString)
        {
            // This is the count handed to stringDecryption; the code below reads indexes 0 through
            // 21.
            int noOfFields = 24;
            string[] tempStringArr = new string[noOfFields];
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();

            try
            {
                int loopcnt = 0;
                // Replaces the array allocated above with whatever stringDecryption returns.
                tempStringArr = dtoEncDec.stringDecryption(tempString, noOfFields);

                this.AccountNbr = System.Convert.ToInt32(tempStringArr[loopcnt++]);
                this.FlExpCcyy = System.Convert.ToInt16(tempStringArr[loopcnt++]);
                this.FlExpMm = System.Convert.ToInt16(tempStringArr[loopcnt++]);
                this.FlNbr = System.Convert.ToInt16(tempStringArr[loopcnt++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempStringArr[loopcnt++]);
                this.LastUpdUserid = tempStringArr[loopcnt++];
                this.PlateIssueLocInd = tempStringArr[loopcnt++];
                this.ProdCntlNbr = tempStringArr[loopcnt++];
                this.ProdIssueDt = StringUtil.ConvertToDateTime(tempStringArr[loopcnt++]);
                this.ProdStatusInd = tempStringArr[loopcnt++];
                this.ProdType = tempStringArr[loopcnt++];
                this.StatusEffDt = StringUtil.ConvertToDateTime(tempStringArr[loopcnt++]);
                this.SupNbr = System.Convert.ToInt16(tempStringArr[loopcnt++]);
                this.UnitNbrInd = tempStringArr[loopcnt++];
                this.UserIdInv = tempStringArr[loopcnt++];
                this.VehId = System.Convert.ToInt32(tempStringArr[loopcnt++]);
                this.AppType = tempStringArr[loopcnt++];
                this.OfficeId = tempStringArr[loopcnt++];
                this.WorkStationId = tempStringArr[loopcnt++];
                this.ProdExpCcyy = System.Convert.ToInt16(tempStringArr[loopcnt++]);
                this.GroupId = System.Convert.ToInt32(tempStringArr[loopcnt++]);
                this.prodSubType = tempStringArr[loopcnt++];
            }
            catch (Exception errorException)
            {
                // Passes the caught exception back to the caller; nothing is logged or undone
                // here.
                throw errorException;
            }
        }

    }
}
