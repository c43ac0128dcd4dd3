/*
 * Holds a role-to-widget record and converts it to and from a string of encrypted values, each
 * followed by "##". getString encrypts seven properties in a fixed order. setObject asks
 * stringDecryption for seven pieces and assigns them back in that order, so both methods must
 * change together. WidgetDesc is copied by the copy constructor but has no place in the string
 * form.
 */
using System;

using Utility.Standard.Util;


namespace Utility.Standard.Dto.OO
{
    public class McsPermitRoleWidgetDto
    {
        private DateTime createTs;
        private string createUserid;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string roleId;
        private string widgetType;
        private string workstationId;
        private string widgetDesc;

        #region constructors

        public McsPermitRoleWidgetDto()
        {
        }

        /// <summary>
        /// Copies all eight properties through their setters. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public McsPermitRoleWidgetDto(McsPermitRoleWidgetDto mcsPermitRoleWidget)
        {
            CreateTs = mcsPermitRoleWidget.CreateTs;
            CreateUserid = mcsPermitRoleWidget.CreateUserid;
            LastUpdTs = mcsPermitRoleWidget.LastUpdTs;
            LastUpdUserid = mcsPermitRoleWidget.LastUpdUserid;
            RoleId = mcsPermitRoleWidget.RoleId;
            WidgetType = mcsPermitRoleWidget.WidgetType;
            WorkstationId = mcsPermitRoleWidget.WorkstationId;
            WidgetDesc = mcsPermitRoleWidget.WidgetDesc;
        }
        #endregion

        #region properties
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

        public string RoleId
        {
            get { return roleId; }
            set { roleId = value; }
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
        public string WidgetDesc
        {
            get { return widgetDesc; }
            set { widgetDesc = value; }
        }
        #endregion

        public string getString()
        {
            string buffer = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // CreateTs is formatted with DateTime.ToString, whose text depends on the current
                // culture, while LastUpdTs below uses StringUtil.DateTimeToString.
                // DateTime.MinValue in either field becomes an empty string.
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                // Null text is written as empty and other text is trimmed, so null, "" and "  "
                // all produce the same encrypted piece.
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.RoleId == null ? "" : this.RoleId.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.WidgetType == null ? "" : this.WidgetType.Trim()) + "##";
                buffer = buffer + dtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return buffer;
        }

        /// <summary>
        /// Expects the layout getString produces. Seven pieces are requested from stringDecryption
        /// and consumed by a running index in the order they were written.
        /// </summary>
        public void setObject(string tempString)
        {
            int stringLength = 7;
            string[] stringArray = new string[stringLength];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int tempCounter = 0;

                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, stringLength);

                // If a parse throws, properties assigned before it keep their new values and later
                // ones keep their old ones.
                CreateTs = StringUtil.ConvertToDateTime(stringArray[tempCounter++]);
                CreateUserid = stringArray[tempCounter++];
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[tempCounter++]);
                LastUpdUserid = stringArray[tempCounter++];
                RoleId = stringArray[tempCounter++];
                WidgetType = stringArray[tempCounter++];
                // The final slot is read without incrementing, at index 6.
                WorkstationId = stringArray[tempCounter];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
