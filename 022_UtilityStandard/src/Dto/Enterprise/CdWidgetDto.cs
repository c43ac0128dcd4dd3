/*
 * Holds one widget code record (CdDesc and CdDescF, effective and expiry dates, integer DfHt, DfWd
 * and RefInvterval values, VwLoc, WidgetType and audit fields) and converts it to and from one
 * string. getString encodes thirteen values through DtoEncryptDecrypt.stringEncryption and appends
 * "##" after each one. setObject hands the string and the count 13 to stringDecryption and assigns
 * the entries back by position. Both methods must therefore keep the same order.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdWidgetDto
    {
        private string cdDesc;
        private string cdDescf;
        private DateTime cdEffDt;
        private DateTime cdExpDt;
        private DateTime createTs;
        private string createUserid;
        private int dfHt;
        private int dfWd;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int refInvterval;
        private string vwLoc;
        private string widgetType;
        private string workstationId;

        public CdWidgetDto()
        {
        }

        /// <summary>
        /// Copies every field, including CdDescF. The values are strings, ints and DateTimes, so
        /// the copy is independent of the source.
        /// </summary>
        public CdWidgetDto(CdWidgetDto cdWidget)
        {
            cdDesc = cdWidget.CdDesc;
            cdDescf = cdWidget.CdDescF;
            cdEffDt = cdWidget.CdEffDt;
            cdExpDt = cdWidget.CdExpDt;
            createTs = cdWidget.CreateTs;
            createUserid = cdWidget.CreateUserid;
            dfHt = cdWidget.DfHt;
            dfWd = cdWidget.DfWd;
            lastUpdTs = cdWidget.LastUpdTs;
            lastUpdUserid = cdWidget.LastUpdUserid;
            refInvterval = cdWidget.RefInvterval;
            vwLoc = cdWidget.VwLoc;
            widgetType = cdWidget.WidgetType;
            workstationId = cdWidget.WorkstationId;
        }

        public string CdDesc
        {
            get { return cdDesc; }
            set { cdDesc = value; }
        }

        public string CdDescF
        {
            get { return cdDescf; }
            set { cdDescf = value; }
        }

        public DateTime CdEffDt
        {
            get { return cdEffDt; }
            set { cdEffDt = value; }
        }

        public DateTime CdExpDt
        {
            get { return cdExpDt; }
            set { cdExpDt = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public int DfHt
        {
            get { return dfHt; }
            set { dfHt = value; }
        }

        public int DfWd
        {
            get { return dfWd; }
            set { dfWd = value; }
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

        public int RefInvterval
        {
            get { return refInvterval; }
            set { refInvterval = value; }
        }

        public string VwLoc
        {
            get { return vwLoc; }
            set { vwLoc = value; }
        }

        public string WidgetType
        {
            get { return widgetType; }
            set { widgetType = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Strings are trimmed and null becomes empty, so outer spaces do not survive a
                // round trip.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CdDesc == null ? "" : CdDesc.Trim()) + "##"; 
              // These two lines read the backing fields directly, which yields the same values as
              // CdEffDt and CdExpDt. DateTime.MinValue is written as empty, and other dates are
              // written without fractional seconds.
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(cdEffDt == DateTime.MinValue ? "" : cdEffDt.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(cdExpDt == DateTime.MinValue ? "" : cdExpDt.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##"; 
              // Ints are always written as digits, so an unset DfHt goes out as "0" and never as
              // an empty entry.
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(DfHt)) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(DfWd)) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(RefInvterval)) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(VwLoc == null ? "" : VwLoc.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(WidgetType == null ? "" : WidgetType.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##"; 
          }
            catch (System.Exception nex)
          {
            // Any exception during encoding ends the call, so no partial string is returned.
            throw nex;
          }
      return tempString; 
        }
        public void setObject(string tempString)
        {
            // Must match the thirteen values getString writes.
            int noPa = 13;
            string[] paValues = new string[noPa];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int paInd = 0;
                // If fewer than thirteen entries come back, the read past the end throws
                // IndexOutOfRangeException.
                paValues = dtoEncryptDecrypt.stringDecryption(tempString, noPa);
                // Reads follow getString's write order entry for entry. Inserting a field means
                // adding it at the same position in both methods and raising noPa.
                CdDesc = paValues[paInd++]; 
              CdEffDt = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              CdExpDt = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              CreateTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              CreateUserid = paValues[paInd++]; 
              // Convert.ToInt32 throws FormatException on an empty entry. getString always writes
              // digits for DfHt, DfWd and RefInvterval, so strings it produced parse.
              DfHt = Convert.ToInt32(paValues[paInd++]); 
              DfWd = Convert.ToInt32(paValues[paInd++]); 
              LastUpdTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              LastUpdUserid = paValues[paInd++]; 
              RefInvterval = Convert.ToInt32(paValues[paInd++]); 
              VwLoc = paValues[paInd++]; 
              WidgetType = paValues[paInd++]; 
              WorkstationId = paValues[paInd++]; 
          }
            catch (System.Exception nex)
          {
            // Properties assigned before the failing entry keep their new values, so a failed call
            // can leave the object partly updated.
            throw nex;
          }
      }
    }
}
