/*
 * Holds a code with a year, a month name, a month number, audit user ids and timestamps, and a
 * ValidateMonth flag. It converts nine of these values to and from a single string. getString
 * encodes them with DtoEncryptDecrypt.stringEncryption and appends "##" after each, in an order
 * that differs from the field declarations. setObject passes the string and the count 9 to
 * stringDecryption and reads the entries back in that same order.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdTVRCodeDto
    {
        private int year;
        private int monthNo;
        private string month;
        private string code;
        private string workstationId;
        private DateTime createTs;
        private string createUserid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private bool validateMonth;

        public CdTVRCodeDto()
        {
        }

        /// <summary>
        /// Copies the code, month, year, month number and audit fields. All of them are strings,
        /// ints or DateTimes, so nothing mutable is shared with the source.
        /// </summary>
        public CdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto)
        {
            code = cdTVRCodeDto.Code;
            month = cdTVRCodeDto.Month;
            year = cdTVRCodeDto.Year;
            monthNo = cdTVRCodeDto.MonthNo;
            createTs = cdTVRCodeDto.CreateTs;
            createUserid = cdTVRCodeDto.CreateUserid;
            lastUpdTs = cdTVRCodeDto.LastUpdTs;
            lastUpdUserid = cdTVRCodeDto.LastUpdUserid;
            workstationId = cdTVRCodeDto.WorkstationId;
        }

        public int Year
        {
            get { return year; }
            set { year = value; }
        }

        public int MonthNo
        {
            get { return monthNo; }
            set { monthNo = value; }
        }

        public string Month
        {
            get { return month; }
            set { month = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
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

        public bool ValidateMonth
        {
            get { return validateMonth; }
            set { validateMonth = value; }
        }

        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Code and Month go through ToString, which returns the same string unchanged.
                // Unlike the other string fields they are therefore not trimmed, and surrounding
                // spaces survive the round trip.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Code == null ? "" : Code.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Month == null ? "" : Month.ToString()) + "##"; 
              // Year and MonthNo are always written as digits, so an unset year goes out as "0"
              // rather than as an empty entry.
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Year)) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(MonthNo)) + "##"; 
              // An unset timestamp (DateTime.MinValue) is written as empty. Other timestamps lose
              // their fractional seconds in the current culture's default format.
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##"; 
              tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##"; 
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
            // Must match the nine values getString writes.
            int noPa = 9;
            string[] paValues = new string[noPa];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int paInd = 0;
                // If fewer than nine entries come back, the read past the end throws
                // IndexOutOfRangeException, and the properties already assigned keep their new
                // values.
                paValues = dtoEncryptDecrypt.stringDecryption(tempString, noPa);
                // The order is Code, Month, Year, MonthNo, then the audit fields. It matches
                // getString, not the field declarations.
                Code = paValues[paInd++]; 
              Month = paValues[paInd++]; 
              Year = StringUtil.ConvertToInt(paValues[paInd++]); 
              MonthNo = StringUtil.ConvertToInt(paValues[paInd++]); 
              CreateTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              CreateUserid = paValues[paInd++]; 
              LastUpdTs = StringUtil.ConvertToDateTime(paValues[paInd++]); 
              LastUpdUserid = paValues[paInd++]; 
              WorkstationId = paValues[paInd++]; 
          }
            catch (System.Exception nex)
          {
            throw nex;
          }
      }
    }
}
