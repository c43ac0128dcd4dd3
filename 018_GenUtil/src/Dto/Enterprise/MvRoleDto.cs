/*
 * Holds a role record and converts it to and from an encrypted, "##"-delimited text line.
 * getString encrypts eleven values one at a time. setObject splits and decrypts them through
 * stringDecryption and assigns them back by position. OfficeId starts as "0", so a fresh instance
 * always writes a value for it.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Enterprise
{
    public class MvRoleDto
    {
        private DateTime createTs;
        private String createUserid;
        private int defaultTabId;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String roleDesc;
        private String roleDisabledF;
        private int roleId;
        private String roleName;
        private String workstationId;
        /// <summary>
        /// Defaults to "0" instead of null. getString passes OfficeId to the encryptor without a
        /// null check.
        /// </summary>
        private string _officeId = "0";

        public MvRoleDto()
        { }

        /// <summary>
        /// Copies the same eleven values that getString writes, through the source's property
        /// getters.
        /// </summary>
        public MvRoleDto(MvRoleDto mvRole)
        {
            createTs = mvRole.CreateTs;
            createUserid = mvRole.CreateUserid;
            defaultTabId = mvRole.DefaultTabId;
            lastUpdTs = mvRole.LastUpdTs;
            lastUpdUserid = mvRole.LastUpdUserid;
            roleDesc = mvRole.RoleDesc;
            roleDisabledF = mvRole.RoleDisabledF;
            roleId = mvRole.RoleId;
            roleName = mvRole.RoleName;
            workstationId = mvRole.WorkstationId;
            OfficeId = mvRole.OfficeId;
        }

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
        public String CreateUserid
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
        public int DefaultTabId
        {
            get
            {
                return defaultTabId;
            }
            set
            {
                defaultTabId = value;
            }
        }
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
        public String LastUpdUserid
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
        public String RoleDesc
        {
            get
            {
                return roleDesc;
            }
            set
            {
                roleDesc = value;
            }
        }
        public String RoleDisabledF
        {
            get
            {
                return roleDisabledF;
            }
            set
            {
                roleDisabledF = value;
            }
        }
        public int RoleId
        {
            get
            {
                return roleId;
            }
            set
            {
                roleId = value;
            }
        }
        public String RoleName
        {
            get
            {
                return roleName;
            }
            set
            {
                roleName = value;
            }
        }
        public String WorkstationId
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

        public string OfficeId { get => _officeId; set => _officeId = value; }

        /// <summary>
        /// Eleven values are each encrypted and followed by "##". The order here is the order
        /// setObject reads back.
        /// </summary>
        public String getString()
        {
            String tempString = "";

            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // DateTime.MinValue is sent as an empty value. Other dates use culture-dependent
                // DateTime.ToString().
                tempString += encryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString += encryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(DefaultTabId)) + "##";
                tempString += encryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += encryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(RoleDesc == null ? "" : RoleDesc.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(RoleDisabledF == null ? "" : RoleDisabledF.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(RoleId)) + "##";
                tempString += encryptDecrypt.stringEncryption(RoleName == null ? "" : RoleName.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                // Unlike the other strings, OfficeId is passed as it is, with no trim and no null
                // substitution.
                tempString += encryptDecrypt.stringEncryption(OfficeId) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Overwrites all eleven values from a line made by getString.
        /// </summary>
        public void setObject(String tempString)
        {
            int noOfValues = 11;
            String[] arrayList = new String[noOfValues];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int j = 0;

                // The array returned here replaces the one allocated above. Reads then advance j
                // from 0 to 10.
                arrayList = encryptDecrypt.stringDecryption(tempString, noOfValues);

                CreateTs = StringUtil.ConvertToDateTime(arrayList[j++]);
                CreateUserid = arrayList[j++];
                // DefaultTabId and RoleId are always written as digits, which Convert.ToInt32
                // needs here.
                DefaultTabId = Convert.ToInt32(arrayList[j++]);
                LastUpdTs = StringUtil.ConvertToDateTime(arrayList[j++]);
                LastUpdUserid = arrayList[j++];
                RoleDesc = arrayList[j++];
                RoleDisabledF = arrayList[j++];
                RoleId = Convert.ToInt32(arrayList[j++]);
                RoleName = arrayList[j++];
                WorkstationId = arrayList[j++];
                // OfficeId takes whatever text was decoded, replacing the "0" default.
                OfficeId = arrayList[j++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
