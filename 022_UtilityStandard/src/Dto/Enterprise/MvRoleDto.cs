/*
 * Holds one record of ten fields plus an office id that defaults to "0", and converts it to and
 * from a single string. getString encrypts each field's text separately with DtoEncryptDecrypt and
 * appends "##" after each, with OfficeId last. setObject decrypts such a string with
 * stringDecryption and assigns the elements back in that same order. The copy constructor copies
 * all eleven values, so any new field needs matching changes in all three places.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

    public class MvRoleDto
    {
        #region Private Instance Variables  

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
    /// Starts as "0" rather than null, so getString writes "0" for an object whose office id was
    /// never set.
    /// </summary>
    private String _officeId = "0";

        #endregion  

        #region Constructors
        public MvRoleDto()
        {
        }

        /// <summary>
        /// Copies ten fields directly and OfficeId through its property. The setter only assigns,
        /// so the effect is the same as a field copy.
        /// </summary>
        public MvRoleDto(MvRoleDto mvRole)
        {  

        this.createTs = mvRole.CreateTs;
        this.createUserid = mvRole.CreateUserid;
        this.defaultTabId = mvRole.DefaultTabId;
        this.lastUpdTs = mvRole.LastUpdTs;
        this.lastUpdUserid = mvRole.LastUpdUserid;
        this.roleDesc = mvRole.RoleDesc;
        this.roleDisabledF = mvRole.RoleDisabledF;
        this.roleId = mvRole.RoleId;
        this.roleName = mvRole.RoleName;
        this.workstationId = mvRole.WorkstationId;
        this.OfficeId = mvRole.OfficeId;
        }      
        #endregion  

        #region Properties  

        public DateTime CreateTs
        {
            get{return createTs;}
            set{ createTs = value;}
        }
        public String CreateUserid
        {
            get{return createUserid;}
            set{ createUserid = value;}
        }
        public int DefaultTabId
        {
            get{return defaultTabId;}
            set{ defaultTabId = value;}
        }
        public DateTime LastUpdTs
        {
            get{return lastUpdTs;}
            set{ lastUpdTs = value;}
        }
        public String LastUpdUserid
        {
            get{return lastUpdUserid;}
            set{ lastUpdUserid = value;}
        }
        public String RoleDesc
        {
            get{return roleDesc;}
            set{ roleDesc = value;}
        }
        public String RoleDisabledF
        {
            get{return roleDisabledF;}
            set{ roleDisabledF = value;}
        }
        public int RoleId
        {
            get{return roleId;}
            set{ roleId = value;}
        }
        public String RoleName
        {
            get{return roleName;}
            set{ roleName = value;}
        }
        public String WorkstationId
        {
            get{return workstationId;}
            set{ workstationId = value;}
        }  
        public string OfficeId
        {
            get{return _officeId;}
            set{ _officeId = value;}
        }
        #endregion  
       

        #region Serialization   
 

        /// <summary>
        /// Produces eleven encrypted pieces, each followed by "##". Dates equal to
        /// DateTime.MinValue and null strings become empty text, and integers are written with
        /// Convert.ToString.
        /// </summary>
        public String getString()
        {
        String strRecord = "";
        DtoEncryptDecrypt dtoEncryptDecryptObj = new DtoEncryptDecrypt();
        try
        {  
            // Dates are written with DateTime.ToString(), which depends on the current culture,
            // and are parsed back by StringUtil.ConvertToDateTime.
            strRecord += dtoEncryptDecryptObj.stringEncryption((CreateTs == DateTime.MinValue ? "" : CreateTs.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(DefaultTabId)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RoleDesc == null ? "" : RoleDesc.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RoleDisabledF == null ? "" : RoleDisabledF.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(RoleId)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RoleName == null ? "" : RoleName.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + "##";  
            // Unlike the strings above, OfficeId is passed to stringEncryption as it is: it is not
            // trimmed and null is not replaced by empty text.
            strRecord += dtoEncryptDecryptObj.stringEncryption(OfficeId) + "##";  
        }
        catch(Exception e)
        {
            throw e;
        }

        return strRecord;
        }

        public void setObject(String tempString)
        {
        // Passed to stringDecryption as the expected element count; it is one more than the eleven
        // elements read below.
        int fieldsCount = 12;
        String[] tempStringArr = new String[fieldsCount];
        DtoEncryptDecrypt dtoEncryptDecryptObj = new DtoEncryptDecrypt();

         try
        {  
            int decFieldIndex = 0;
            //Decrypting String Object into Array
            tempStringArr = dtoEncryptDecryptObj.stringDecryption(tempString, fieldsCount);

            CreateTs = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            CreateUserid = tempStringArr[decFieldIndex++];
            // Convert.ToInt32 throws FormatException for empty or non-numeric text. Properties
            // assigned before the failure keep their new values.
            DefaultTabId = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            LastUpdTs = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            LastUpdUserid = tempStringArr[decFieldIndex++];
            RoleDesc = tempStringArr[decFieldIndex++];
            RoleDisabledF = tempStringArr[decFieldIndex++];
            RoleId = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            RoleName = tempStringArr[decFieldIndex++];
            WorkstationId = tempStringArr[decFieldIndex++];
            // OfficeId is read at index 10 as plain decrypted text, so the "0" default is replaced
            // by whatever the string carried.
            OfficeId = tempStringArr[decFieldIndex++];
        }
        catch(Exception e)
        {
            throw e;
        }
        }  
        #endregion 
    }
}
