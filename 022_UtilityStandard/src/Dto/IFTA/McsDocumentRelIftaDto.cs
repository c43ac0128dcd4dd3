namespace Utility.Standard.Dto.IFTA
{
    using System;
    using Utility.Standard.Util;

    /// <summary>
    /// Data transfer object for table MCSIP.MCS_DOCUMENT_REL_IFTA
    /// </summary>
    public class McsDocumentRelIftaDto
    {
        #region constructors
        /// <summary>
        /// The default constructor.
        /// </summary>
        public McsDocumentRelIftaDto() { }
        /// <summary>
        /// Copy constructor, based on another object.
        /// </summary>
        /// <param name="mcsDocumentRelIftaDto">The other object.</param>
        public McsDocumentRelIftaDto(McsDocumentRelIftaDto mcsDocumentRelIftaDto)
        {
            // Copies every property. A null argument throws NullReferenceException. Strings are
            // immutable, so sharing them with the source keeps the two objects independent.
            this.DocNbr = mcsDocumentRelIftaDto.DocNbr;
            this.Can = mcsDocumentRelIftaDto.Can;
            this.FleetNbr = mcsDocumentRelIftaDto.FleetNbr;
            this.ReturnYear = mcsDocumentRelIftaDto.ReturnYear;
            this.ReturnQtr = mcsDocumentRelIftaDto.ReturnQtr;
            this.AmendmentNbr = mcsDocumentRelIftaDto.AmendmentNbr;
            this.FuelType = mcsDocumentRelIftaDto.FuelType;
            this.VehId = mcsDocumentRelIftaDto.VehId;
            this.DocType = mcsDocumentRelIftaDto.DocType;
            this.ModuleName = mcsDocumentRelIftaDto.ModuleName;
            this.WorkStationId = mcsDocumentRelIftaDto.WorkStationId;
            this.LastUpdTs = mcsDocumentRelIftaDto.LastUpdTs;
            this.LastUpdUserid = mcsDocumentRelIftaDto.LastUpdUserid;
            this.OfficeId = mcsDocumentRelIftaDto.OfficeId;
        }
        #endregion

        #region public properties

        /// <summary>
        ///  for column DOC_NBR, type NUMBER 
        /// </summary>
        public int DocNbr { get; set; }
        /// <summary>
        ///  for column CAN, type NUMBER Carrier Account Number
        /// </summary>
        public int Can { get; set; }
        /// <summary>
        ///  for column FLEET_NBR, type NUMBER Fleet Number
        /// </summary>
        public int FleetNbr { get; set; }
        /// <summary>
        ///  for column RETURN_YEAR, type NUMBER Tax year (CCYY)
        /// </summary>
        public int ReturnYear { get; set; }
        /// <summary>
        ///  for column RETURN_QTR, type NUMBER TAX quarter (1=1-31 Mar, 2=1-30 Jun, 3=1-30 Sep, 4=1-31 Dec)
        /// </summary>
        public int ReturnQtr { get; set; }
        /// <summary>
        ///  for column AMENDMENT_NBR, type NUMBER Amendment number of the fuel return
        /// </summary>
        public int AmendmentNbr { get; set; }
        /// <summary>
        ///  for column FUEL_TYPE, type CHAR (2) Fuel Type.
        /// JP = Jet Propellant (Kerosene),, JP1 = Jet Propellant 1, JP5 = Jet Propellant 5, JP8 = Jet Propellant 8, A55 = Alcohol, A85 = Alcohol,, 
        /// All other Fuel Types (Gas, Diesel, Propane etc.)
        /// </summary>
        public string FuelType { get; set; }
        /// <summary>
        ///  for column VEH_ID, type NUMBER Vehicle id for the particular document
        /// </summary>
        public int VehId { get; set; }
        /// <summary>
        ///  for column DOC_TYPE, type CHAR (3) Type of documnet {IBB-Interstate Bus Bulk-IS}
        /// </summary>
        public string DocType { get; set; }
        /// <summary>
        ///  for column MODULE_NAME, type CHAR (4) Name of the module which is associating the document
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        ///  for column WORK_STATION_ID, type CHAR (8) Work Station Id
        /// </summary>
        public string WorkStationId { get; set; }
        /// <summary>
        ///  for column LAST_UPD_TS, type TIMESTAMP (11) Timestamp since last update
        /// </summary>
        public DateTime LastUpdTs { get; set; }
        /// <summary>
        ///  for column LAST_UPD_USERID, type VARCHAR2 (8) Userid of last to update
        /// </summary>
        public string LastUpdUserid { get; set; }
        /// <summary>
        ///  for column OFFICE_ID, type CHAR (6) Office Id where transaction was completed
        /// </summary>
        public string OfficeId { get; set; }
        #endregion

        #region pubic methods
        /// <summary>
        /// Returns string contains encrypted values of McsDocumentRelIftaDto separated by ##.
        /// This string will be passed to application along with other DTOs for insertion in web database
        /// </summary>
        /// <returns>String contains ## separated value 
        /// </returns>
        public string getString()
        {
            string strTempValue = string.Empty;
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

            try
            {
                // Fields go out in declaration order, starting with DocNbr. setObject reads them
                // by position, so both lists must change together. Each value, the last included,
                // is followed by "##". Numbers are sent as their decimal text, and an unset number
                // goes out as "0".
                strTempValue = strTempValue + dtoED.stringEncryption(System.Convert.ToString(DocNbr)) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption(System.Convert.ToString(Can)) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption(System.Convert.ToString(FleetNbr)) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption(System.Convert.ToString(ReturnYear)) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption(System.Convert.ToString(ReturnQtr)) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption(System.Convert.ToString(AmendmentNbr)) + "##";
                // A null string is sent as empty and others are trimmed, so CHAR padding such as a
                // short FUEL_TYPE value is not carried across.
                strTempValue = strTempValue + dtoED.stringEncryption((FuelType == null) ? string.Empty : FuelType.Trim()) + "##";
                // VehId sits between FuelType and DocType. An insertion anywhere in this list
                // shifts every later position in setObject.
                strTempValue = strTempValue + dtoED.stringEncryption(System.Convert.ToString(VehId)) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption((DocType == null) ? string.Empty : DocType.Trim()) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption((ModuleName == null) ? string.Empty : ModuleName.Trim()) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption((WorkStationId == null) ? string.Empty : WorkStationId.Trim()) + "##";
                // An unset LastUpdTs (DateTime.MinValue) goes out empty. A set one goes through
                // StringUtil.DateTimeToString, which setObject reverses with
                // StringUtil.ConvertToDateTime.
                strTempValue = strTempValue + dtoED.stringEncryption((LastUpdTs == (DateTime.MinValue)) ? string.Empty : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption((LastUpdUserid == null) ? string.Empty : LastUpdUserid.Trim()) + "##";
                strTempValue = strTempValue + dtoED.stringEncryption((OfficeId == null) ? string.Empty : OfficeId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return strTempValue;
        }

        /// <summary>
        /// Sets values of this data transfer object from string.This string will be passed to application along with other
        /// DTOs and this service returns data to web database for resreving
        /// </summary>
        /// <param name="tempString">
        /// String contains encrypted ## separated value 
        /// </param>
        public void setObject(string tempString)
        {
            // Fourteen pieces, one for each field getString writes.
            int length = 14;
            string[] stringList = new string[length];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

            try
            {
                int index = 0;
                stringList = dtoED.stringDecryption(tempString, length);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric piece and
                // returns 0 for a null one. A misaligned string here stops the whole read.
                DocNbr = System.Convert.ToInt32(stringList[index++]);
                Can = System.Convert.ToInt32(stringList[index++]);
                FleetNbr = System.Convert.ToInt32(stringList[index++]);
                ReturnYear = System.Convert.ToInt32(stringList[index++]);
                ReturnQtr = System.Convert.ToInt32(stringList[index++]);
                AmendmentNbr = System.Convert.ToInt32(stringList[index++]);
                FuelType = stringList[index++];
                VehId = System.Convert.ToInt32(stringList[index++]);
                DocType = stringList[index++];
                ModuleName = stringList[index++];
                WorkStationId = stringList[index++];
                // The position of LastUpdTs must stay twelfth, matching getString.
                LastUpdTs = StringUtil.ConvertToDateTime(stringList[index++]);
                LastUpdUserid = stringList[index++];
                OfficeId = stringList[index++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion  
    }
}
