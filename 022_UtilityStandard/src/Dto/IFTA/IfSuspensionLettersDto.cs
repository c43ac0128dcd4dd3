/*
 * Holds one suspension-letter record as plain fields behind get/set properties, with a copy
 * constructor that duplicates another instance field by field. Values enter either through the
 * properties or by copying, and nothing in the type validates, formats or persists them. Unset
 * DateTime members read as DateTime.MinValue, unset ints as 0 and unset strings as null.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Most uppercase private fields are exposed through lowercase-named properties, and
    /// LETTER_TYPE and LETTER_DT through LetterType and LetterDate, so both names reach the same
    /// storage. Default Newtonsoft.Json and XmlSerializer settings serialize the public properties
    /// under their names as written, not these private fields.
    /// </summary>
    public class IfSuspensionLettersDto
    {
        

        public IfSuspensionLettersDto()
        {
        }

        /// <summary>
        /// Copies every field from the source by reading its private fields directly, which C#
        /// allows within the same class. A null source throws NullReferenceException on the first
        /// read. All members are ints, DateTimes or immutable strings, so the new instance shares
        /// no mutable state with the source.
        /// </summary>
        public IfSuspensionLettersDto(IfSuspensionLettersDto ifSuspensionLettersDto)
        {
            ADDR_SRVC_TS = ifSuspensionLettersDto.ADDR_SRVC_TS;
            ADDR_TYPE_IND = ifSuspensionLettersDto.ADDR_TYPE_IND;
            AMENDMENT_NBR = ifSuspensionLettersDto.AMENDMENT_NBR;
            APP_TYPE_IND = ifSuspensionLettersDto.APP_TYPE_IND;
            CAN = ifSuspensionLettersDto.CAN;
            CreateTs = ifSuspensionLettersDto.CreateTs;
            CreateUserid = ifSuspensionLettersDto.CreateUserid;
            FL_NBR = ifSuspensionLettersDto.FL_NBR;
            FUEL_TYPE = ifSuspensionLettersDto.FUEL_TYPE;
            LAST_UPD_TS = ifSuspensionLettersDto.LAST_UPD_TS;
            LAST_UPD_USERID = ifSuspensionLettersDto.LAST_UPD_USERID;
            LETTER_DT = ifSuspensionLettersDto.LETTER_DT;
            LETTER_TYPE = ifSuspensionLettersDto.LETTER_TYPE;
            LETTER_VARIABLE1 = ifSuspensionLettersDto.LETTER_VARIABLE1;
            LETTER_VARIABLE2 = ifSuspensionLettersDto.LETTER_VARIABLE2;
            LETTER_VARIABLE3 = ifSuspensionLettersDto.LETTER_VARIABLE3;
            LETTER_VARIABLE4 = ifSuspensionLettersDto.LETTER_VARIABLE4;
            LETTER_VARIABLE5 = ifSuspensionLettersDto.LETTER_VARIABLE5;
            // LetterDate and LetterType write LETTER_DT and LETTER_TYPE, so these two lines store
            // the values already copied above a second time.
            LetterDate = ifSuspensionLettersDto.LetterDate;
            LetterType = ifSuspensionLettersDto.LetterType;
            // The last four members go through their properties, which write the camelCase fields
            // declared below.
            OfficeId =  ifSuspensionLettersDto.OfficeId;
            RETURN_QTR = ifSuspensionLettersDto.RETURN_QTR;
             RETURN_YEAR = ifSuspensionLettersDto.RETURN_YEAR;
            TPID = ifSuspensionLettersDto.TPID;
            WorkstationId = ifSuspensionLettersDto.WorkstationId;
    }


    
        /// <summary>
        /// Fields without an access modifier are private, so outside code reaches them only through
        /// the properties below.
        /// </summary>
        string LETTER_TYPE;
        DateTime LETTER_DT;
        int CAN;
        int FL_NBR;
        string APP_TYPE_IND;
        string ADDR_TYPE_IND;
        DateTime ADDR_SRVC_TS;
        string TPID;
        int RETURN_YEAR;
        int RETURN_QTR;
        string FUEL_TYPE;
        string LETTER_VARIABLE1;
        string LETTER_VARIABLE2;
        string LETTER_VARIABLE3;
        string LETTER_VARIABLE4;
        string LETTER_VARIABLE5;
        DateTime LAST_UPD_TS;
        string LAST_UPD_USERID;
        int	AMENDMENT_NBR;
        /// <summary>
        /// These four back WorkstationId, OfficeId, CreateTs and CreateUserid, which are the only
        /// PascalCase properties here besides LetterType and LetterDate.
        /// </summary>
        string workstationId;
        string officeId;
        DateTime createTs;
        string createUserid;
    

        public string LetterType
        {
            get { return LETTER_TYPE; }
            set { LETTER_TYPE = value; }
        }
        public DateTime LetterDate
        {
            get { return LETTER_DT; }
            set { LETTER_DT = value; }
        }
        /// <summary>
        /// From here on each property name is its field name in lowercase, for example can for CAN
        /// and fl_nbr for FL_NBR, and neither accessor converts the value.
        /// </summary>
        public int can
        {
            get { return CAN; }
            set { CAN = value; }
        }
        public int fl_nbr
        {
            get { return FL_NBR; }
            set { FL_NBR = value; }
        }
        public string app_type_ind
        {
            get { return APP_TYPE_IND; }
            set { APP_TYPE_IND = value; }
        }
        public string addr_type_ind
        {
            get { return ADDR_TYPE_IND; }
            set { ADDR_TYPE_IND = value; }
        }
        public DateTime addr_srvc_ts
        {
            get { return ADDR_SRVC_TS; }
            set { ADDR_SRVC_TS = value; }
        }
        public string tpid
        {
            get { return TPID; }
            set { TPID = value; }
        }
        public int return_year
        {
            get { return RETURN_YEAR; }
            set { RETURN_YEAR = value; }
        }
        public int return_qtr
        {
            get { return RETURN_QTR; }
            set { RETURN_QTR = value; }
        }
        public string fuel_type
        {
            get { return FUEL_TYPE; }
            set { FUEL_TYPE = value; }
        }
        public string letter_variable1
        {
            get { return LETTER_VARIABLE1; }
            set { LETTER_VARIABLE1 = value; }
        }
        public string letter_variable2
        {
            get { return LETTER_VARIABLE2; }
            set { LETTER_VARIABLE2 = value; }
        }
        public string letter_variable3
        {
            get { return LETTER_VARIABLE3; }
            set { LETTER_VARIABLE3 = value; }
        }
        public string letter_variable4
        {
            get { return LETTER_VARIABLE4; }
            set { LETTER_VARIABLE4 = value; }
        }
        public string letter_variable5
        {
            get { return LETTER_VARIABLE5; }
            set { LETTER_VARIABLE5 = value; }
        }
        public DateTime last_upd_ts
        {
            get { return LAST_UPD_TS; }
            set { LAST_UPD_TS = value; }
        }
        public string last_upd_userid
        {
            get { return LAST_UPD_USERID; }
            set { LAST_UPD_USERID = value; }
        }
        public int amendment_nbr
        {
            get { return AMENDMENT_NBR; }
            set { AMENDMENT_NBR = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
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
    }
   
}
