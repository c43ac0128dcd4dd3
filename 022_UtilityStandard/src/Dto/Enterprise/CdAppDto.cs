/*
 * Holds one application code record and converts it to and from an encrypted "##"-joined string.
 * getString trims and encrypts eight values in a fixed order. setObject asks DtoEncryptDecrypt to
 * split the string into eight parts and assigns them back in the same order. The three esc values
 * have properties but are not part of the string.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdAppDto
    {	
        private String appDesc;
        private String appDisabledF;
        private String appId;
        private DateTime createTs;
        private String createUserid;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String workstationId;	

        /// <summary>
        /// These three fields are reached only through their properties; getString, setObject and
        /// the copy constructor do not touch them.
        /// </summary>
        private string escConsuption;
        private string escInvPay;
        private string escAppEnt;

        public CdAppDto ()
        {
        }

        /// <summary>
        /// Copies the eight string-carried values from cdApp, and a null argument throws
        /// NullReferenceException. Strings are immutable and DateTime is a value type, so later
        /// changes to the copy do not affect the source.
        /// </summary>
        public CdAppDto (CdAppDto cdApp)
        {
            this.appDesc = cdApp.AppDesc;
            this.appDisabledF = cdApp.AppDisabledF;
            this.appId = cdApp.AppId;
            this.createTs = cdApp.CreateTs;
            this.createUserid = cdApp.CreateUserid;
            this.lastUpdTs = cdApp.LastUpdTs;
            this.lastUpdUserid = cdApp.LastUpdUserid;
            this.workstationId = cdApp.WorkstationId;
        }

        public String AppDesc
        {
            set { appDesc = value; }
            get { return appDesc; }
        }

        public String AppDisabledF
        {
            set { appDisabledF = value; }
            get { return appDisabledF; }
        }

        public String AppId
        {
            set { appId = value; }
            get { return appId; }
        }

        public DateTime CreateTs
        {
            set { createTs = value; }
            get { return createTs; }
        }

        public String CreateUserid
        {
            set { createUserid = value; }
            get { return createUserid; }
        }

        public DateTime LastUpdTs
        {
            set { lastUpdTs = value; }
            get { return lastUpdTs; }
        }

        public String LastUpdUserid
        {
            set { lastUpdUserid = value; }
            get { return lastUpdUserid; }
        }

        public String WorkstationId
        {
            set { workstationId = value; }
            get { return workstationId; }
        }

        public String EscComsuption
        {
            set { escConsuption = value; }
            get { return escConsuption; }
        }

        public String EscInvPay
        {
            set { escInvPay = value; }
            get { return escInvPay; }
        }

        public String EscAppEnt
        {
            set { escAppEnt = value; }
            get { return escAppEnt; }
        }

        /// <summary>
        /// Encrypts each value and appends "##", giving eight segments and a trailing "##". Strings
        /// are trimmed and null becomes empty. A DateTime.MinValue timestamp also becomes empty, so
        /// an unset date leaves no text. The order must match setObject.
        /// </summary>
        public String getString()
        {
            String sQuery = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                sQuery += dtoEncryptDecrypt.stringEncryption(AppDesc == null ? "" : AppDesc.Trim()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(AppDisabledF == null ? "" : AppDisabledF.Trim()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(AppId == null ? "" : AppId.Trim()) + "##";
                // DateTime.ToString uses the current culture, so the reading side needs the same
                // one.
                sQuery += dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                sQuery += dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sQuery;
        }

        /// <summary>
        /// Reads a string built by getString: stringDecryption returns eight parts and i walks them
        /// in the order getString wrote them, with dates going through
        /// StringUtil.ConvertToDateTime. A failure is rethrown, and properties assigned before it
        /// keep their new values.
        /// </summary>
        public void setObject(String tempString)
        {
            int parts = 8;
            String[] tempArray = new String[parts];
            try
            {
                int i = 0;
                DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
                tempArray = dtoEncryptDecrypt.stringDecryption(tempString, parts);
                AppDesc = tempArray[i++];
                AppDisabledF = tempArray[i++];
                AppId = tempArray[i++];
                CreateTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                CreateUserid = tempArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                LastUpdUserid = tempArray[i++];
                WorkstationId = tempArray[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
