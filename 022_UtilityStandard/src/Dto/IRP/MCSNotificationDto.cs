/*
 * Carries one notification row, with account, fleet, vehicle, registrant and contact values,
 * between DataContractSerializer and a text form of encrypted pieces. Each value sits in a private
 * field. That field is reached through a [DataMember] property and, for most values, through a
 * get/set method pair as well, so every path reads and writes the same state. getString turns 29
 * values into one string, each encrypted and followed by "##". setObject has such a string
 * decrypted into 29 slots and converts each slot into a field. Both methods log start and end
 * through the shared static logger, and log then rethrow any exception.
 */
using System;

using Utility.Standard.Util;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// MCSNotificationDto Dto. This  file contains the attributes in the db table MCS_Notification_TBL.
    /// </summary>

     [DataContract]
    [Serializable]
    public class MCSNotificationDto:IrpDto
    {
          // Attributes (i.e.table columns)
        /// <summary>
         ///NofiticationID maps to column Nofitication_ID
         ///</summary>
         ///
        [DataMember]
        public int NofiticationID
        {
            get
            {
                return nofiticationID;
            }
            set
            {
                this.nofiticationID = value;
            }
        }

        /// <summary>
        /// The get/set pair touches the same nofiticationID field as the property. getString and
        /// setObject use the methods while data contract serialization uses the property, and both
        /// see one value.
        /// </summary>
        public int getNofiticationID() { return this.nofiticationID; }
        public void setNofiticationID(int value) { this.nofiticationID = value; }

         /// <summary>
        ///NotificationType maps to column Notification_Type
        ///</summary>
        [DataMember]
        public string NotificationType
        {
            get
            {
                return notificationType;
            }
            set
            {
                this.notificationType = value;
            }
        }


        /// <summary>
        /// getString calls ToString() on this value without a null check, so NotificationType must
        /// be set before serializing or a NullReferenceException reaches its catch.
        /// </summary>
        public string getNotificationType() { return this.notificationType; }
        public void setNotificationType(string value) { this.notificationType = value; }


        /// <summary>
        ///NofiticationDate maps to column Nofitication_Date
        ///</summary>
        [DataMember]
        public DateTime NofiticationDate
        {
            get
            {
                return nofiticationDate;
            }
            set
            {
                this.nofiticationDate = value;
            }
        }

         /// <summary>
         /// An unset DateTime is DateTime.MinValue. getString writes it with the current culture's
         /// default format like any other date, not as an empty string.
         /// </summary>
         public DateTime getNofiticationDate() { return this.nofiticationDate; }
         public void setNofiticationDate(DateTime value) { this.nofiticationDate = value; }


         /// <summary>
        ///AccountNbr maps to column Account_Nbr
        ///</summary>
        [DataMember]
        public int AccountNbr
        {
            get
            {
                return accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }

         /// <summary>
         /// Defaults to 0 until set. setObject fills it with Convert.ToInt32, which gives 0 for a
         /// null slot.
         /// </summary>
         public int getAccountNbr() { return this.accountNbr; }
         public void setAccountNbr(int value) { this.accountNbr = value; }


         /// <summary>
        ///FleetNbr maps to column FLEET_NBR
        ///</summary>
        [DataMember]
        public short FleetNbr
        {
            get
            {
                return fleetNbr;
            }
            set
            {
                this.fleetNbr = value;
            }
        }

        /// <summary>
        /// short is Int16, so setObject's Convert.ToInt16 on this slot throws OverflowException for
        /// text outside -32768..32767, such as "40000".
        /// </summary>
        public void setFleetNbr(short s) { this.fleetNbr = s; }
        public short getFleetNbr() { return this.fleetNbr; }


        /// <summary>
        ///FltExpYear maps to column FLT_EXP_YEAR
        ///</summary>
        [DataMember]
        public short FltExpYear
        {
            get
            {
                return fltExpYear;
            }
            set
            {
                this.fltExpYear = value;
            }
        }

         /// <summary>
         /// No range check: a month of 13 or a year of 0 is stored as given.
         /// </summary>
         public void setFltExpYear(short FltExpYear) { this.fltExpYear= FltExpYear; }
         public short getFltExpYear() { return this.fltExpYear; }


         /// <summary>
        ///FltExpMonth maps to column FLT_EXP_MONTH
        ///</summary>
        [DataMember]
        public short FltExpMonth
        {
            get
            {
                return fltExpMonth;
            }
            set
            {
                this.fltExpMonth = value;
            }
        }

          public void setFltExpMonth(short FltExpMonth) { this.fltExpMonth = FltExpMonth; }
          public short getFltExpMonth() { return this.fltExpMonth; }


          /// <summary>
        ///FltType maps to column FLT_Type
        ///</summary>
        [DataMember]
        public string FltType
        {
            get
            {
                return fltType;
            }
            set
            {
                this.fltType = value;
            }
        }


          /// <summary>
          /// getString writes this value trimmed, and as an empty string when null. For example "
          /// AB " goes out as "AB".
          /// </summary>
          public void setFltType(string FleetType) { this.fltType = FleetType; }
          public string getFltType() { return this.fltType; }


          /// <summary>
        ///DBA maps to column DBA
        ///</summary>
        [DataMember]
        public string DBA
        {
            get
            {
                return dba;
            }
            set
            {
                this.dba = value;
            }
        }


          /// <summary>
          /// Unlike FltType, getString sends DBA through ToString() with no null check, so it must
          /// be non-null at that point.
          /// </summary>
          public void setDba(string Dba) { this.dba = Dba; }
          public string getDba() { return this.dba; }


          /// <summary>
        ///FltStatus maps to column FLT_Status
        ///</summary>
        [DataMember]
        public string FltStatus
        {
            get
            {
                return fltStatus;
            }
            set
            {
                this.fltStatus = value;
            }
        }


          public void setFltStatus(string FleetStatus) { this.fltStatus = FleetStatus; }
          public string getFltStatus() { return this.fltStatus; }


        /// <summary>
        /// Backed by the int usdotNbr. setObject reads it from slot 10 with Convert.ToInt32.
        /// </summary>
        [DataMember]
        public int UsdotNbr
        {
            get
            {
                return usdotNbr;
            }
            set
            {
                this.usdotNbr = value;
            }
        }

          public void setUsdotNbr(int UsdotNumber) { this.usdotNbr = UsdotNumber; }
          public int getUsdotNbr() { return this.usdotNbr; }


          /// <summary>
        ///RegistrationName maps to column Registration_Name
        ///</summary>
        [DataMember]
        public string RegistrantName
        {
            // The property is named RegistrantName, but it and the
            // setRegistrationName/getRegistrationName pair all use the registrationName field.
            get
            {
                return registrationName;
            }
            set
            {
                this.registrationName = value;
            }
        }

          public void setRegistrationName(string RegistrationName) { this.registrationName = RegistrationName; }
          public string getRegistrationName() { return this.registrationName; }


         /// <summary>
        /// SuppNumber maps to column Supp_Nbr
        ///</summary>
        [DataMember]
        public short SuppNumber
        {
            get
            {
                return suppNumber;
            }
            set
            {
                this.suppNumber = value;
            }
        }

        /// <summary>
        /// Assigns through the SuppNumber property setter instead of the field; with the setter as
        /// written the result is the same.
        /// </summary>
        public void setSuppNumber(short suppNumber) { this.SuppNumber = suppNumber; }
        public short getSuppNumber() { return this.suppNumber; }

        /// <summary>
        /// CMVFleetType has no get/set pair. getString and setObject use the property directly, and
        /// getString calls ToString() on it, so it must be non-null there.
        /// </summary>
        [DataMember]
        public string CMVFleetType
        {
            get
            {
                return cmvFleetType;
            }
            set
            {
                this.cmvFleetType = value;
            }
        }


        /// <summary>
        ///VehNbr maps to column VEH_NBR
        ///</summary>
        [DataMember]
        public int VehNbr
        {
            get
            {
                return vehNbr;
            }
            set
            {
                this.vehNbr = value;
            }
        }

         public void setVehNbr(int VehNbr) { this.vehNbr = VehNbr; }
          public int getVehNbr() { return this.vehNbr; }


         /// <summary>
        ///VINNbr maps to column VIN_NBR
        ///</summary>
        [DataMember]
        public string VINNbr
        {
            get
            {
                return vinNbr;
            }
            set
            {
                this.vinNbr = value;
            }
        }

         public void setVINNbr(string VINNbr) { this.vinNbr = VINNbr; }
          public string getVINNbr() { return this.vinNbr; }


         /// <summary>
        ///PlateNumber maps to column Plate_Number
        ///</summary>
        [DataMember]
        public string PlateNumber
        {
            get
            {
                return plateNumber;
            }
            set
            {
                this.plateNumber = value;
            }
        }

         public void setPlateNumber(string PlateNumber) { this.plateNumber = PlateNumber; }
          public string getPlateNumber() { return this.plateNumber; }


          /// <summary>
        ///Unit_Number maps to column Unit_Number
        ///</summary>
        [DataMember]
        public string Unit_Number
        {
            // Both the property and its field keep the underscore in their names.
            get
            {
                return unit_number;
            }
            set
            {
                this.unit_number = value;
            }
        }

         public void setUnit_Number(string Unit_Number) { this.unit_number = Unit_Number; }
          public string getUnit_Number() { return this.unit_number; }


         /// <summary>
        ///ModelYear maps to column Model_Year
        ///</summary>
        [DataMember]
        public short ModelYear
        {
            get
            {
                return modelYear;
            }
            set
            {
                this.modelYear = value;
            }
        }

         public void setModelYear(short ModelYear) { this.modelYear = ModelYear; }
          public short getModelYear() { return this.modelYear; }


         /// <summary>
        ///ModelMake maps to column Model_Make
        ///</summary>
         [DataMember]
        public string ModelMake
        {
            get
            {
                return modelMake;
            }
            set
            {
                this.modelMake = value;
            }
        }

         public void setModelMake(string ModelMake) { this.modelMake = ModelMake; }
          public string getModelMake() { return this.modelMake; }


         /// <summary>
        ///CreatedUpdTs maps to column Created_Upd_Ts
        ///</summary>
         [DataMember]
        public DateTime CreatedUpdTs
        {
            // getString writes this timestamp with DateTime.ToString() and setObject parses it
            // with Convert.ToDateTime. Both use the current culture, so sender and receiver need
            // the same one.
            get
            {
                return createdUpdTs;
            }
            set
            {
                this.createdUpdTs = value;
            }

        }

         public void setCreatedUpdTs(DateTime CreatedUpdTs) { this.createdUpdTs = CreatedUpdTs; }
          public DateTime getCreatedUpdTs() { return this.createdUpdTs; }


         /// <summary>
        ///CreatedUserID maps to column Created_User_ID
        ///</summary>
         [DataMember]
        public string CreatedUserID
        {
            get
            {
                return createdUserID;
            }
            set
            {
                this.createdUserID = value;
            }
        }

         public void setCreatedUserID(string CreatedUserID) { this.createdUserID = CreatedUserID; }
          public string getCreatedUserID() { return this.createdUserID; }



         /// <summary>
         /// From WorkstationId down to MailingAddress, only OfficeId also has a get/set pair. The
         /// others are reached only through their properties, which is how getString and setObject
         /// use them.
         /// </summary>
         [DataMember]
        public string WorkstationId
        {
            get
            {
                return workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }

         [DataMember]
        public string LegalName
        {
            get
            {
                return legalName;
            }
            set
            {
                this.legalName = value;
            }
        }
         [DataMember]
        public string Firstname
        {
            get
            {
                return firstname;
            }
            set
            {
                this.firstname = value;
            }
        }
         [DataMember]
        public string SupportUserID
        {
            get
            {
                return supportUserID;
            }
            set
            {
                this.supportUserID = value;
            }
        }
         [DataMember]
        public string EmailID
        {
            get
            {
                return emailID;
            }
            set
            {
                this.emailID = value;
            }
        }
         [DataMember]
        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                this.officeId = value;
            }
        }

        public void setOfficeId(string OfficeId) { this.officeId = OfficeId; }
        /// <summary>
        /// Returns through the property rather than the field, which yields the same value.
        /// </summary>
        public string getOfficeId() { return OfficeId; }   


        [DataMember]
        public string MailingAddress
        {
            get
            {
                return mailingAddress;
            }
            set
            {
                this.mailingAddress = value;
            }
        }
        // private instance variables - START
        private int nofiticationID;     // NofiticationID maps to column Nofitication_ID
        private string notificationType;     // NotificationType maps to column Notification_Type
        private DateTime nofiticationDate;     // NofiticationDate maps to column Nofitication_Date
        private int accountNbr;     // AccountNbr maps to column Account_Nbr
        private short fleetNbr;     // FleetNbr maps to column FLEET_NBR
        private short fltExpYear;     // FltExpYear maps to column FLT_EXP_YEAR
        private short fltExpMonth;     // FltExpMonth maps to column FLT_EXP_MONTH
        private string fltType;     // FltType maps to column FLT_Type
        private string dba;     // DBA maps to column DBA
        private string fltStatus;     // FltStatus maps to column FLT_Status
        /// <summary>
        /// Holds the value of UsdotNbr; unlike its neighbours it carries no column note.
        /// </summary>
        private int usdotNbr;
        private string registrationName;     // RegistrationName maps to column Registration_Name
        private short suppNumber;     // SuppNumber maps to column Supp_Nbr
        private string cmvFleetType;
        private int vehNbr;     // VehNbr maps to column VEH_NBR
        private string vinNbr;     // VINNbr maps to column VIN_NBR
        private string plateNumber;     // PlateNumber maps to column Plate_Number
        private string unit_number;     // Unit_Number maps to column Unit_Number
        private short modelYear;     // ModelYear maps to column Model_Year
        private string modelMake;     // ModelMake maps to column Model_Make
        private DateTime createdUpdTs;     // CreatedUpdTs maps to column Created_Upd_Ts
        private string createdUserID;     // CreatedUserID maps to column Created_User_ID
        private string workstationId;
        private string legalName;
        private string firstname;
        private string supportUserID;
        private string emailID;
        private string officeId;
        private string mailingAddress;
        // private instance variables - END

        private static AppLogger logger = new AppLogger(typeof(MCSNotificationDto));

        /// <summary>
        /// Appends 29 values in a fixed order, each as its encrypted text plus "##", so the result
        /// also ends with "##". For example a FleetNbr of 12 adds the encryption of "12" then "##".
        /// setObject reads the pieces back by position, so inserting or moving a value here shifts
        /// every later piece.
        /// </summary>
        public String getString()
        {
            // Returned only on success. If any step throws, the exception propagates and the
            // partly built string is dropped.
            string tempString = "";
            // A new DtoEncryptDecrypt is made on every call, so nothing from it is kept between
            // calls.
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - MCSNotificationDto.getString()");

            try
            {
                // Numbers are written with ToString(). For example a NofiticationID of 0 still
                // sends "0", never an empty string.
                tempString = encDec.stringEncryption(getNofiticationID().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getNotificationType().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getNofiticationDate().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getAccountNbr().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getFleetNbr().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getFltExpYear().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getFltExpMonth().ToString()) + "##";
                // In this sequence only FltType, FltStatus, RegistrationName, WorkstationId and
                // OfficeId are null-checked. Every other string is sent through ToString() and
                // must be non-null.
                tempString = tempString + encDec.stringEncryption(getFltType() == null ? "" : getFltType().Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(getDba().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getFltStatus() == null ? "" : getFltStatus().Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(getUsdotNbr().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getRegistrationName() == null ? "" : getRegistrationName().Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(getSuppNumber().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(CMVFleetType.ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getVehNbr().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getPlateNumber().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getUnit_Number().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getModelYear().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getModelMake().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getVINNbr().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getCreatedUpdTs().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(getCreatedUserID().ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(WorkstationId == null? "":WorkstationId.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(LegalName.ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(Firstname.ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(SupportUserID.ToString()) + "##";
                tempString = tempString + encDec.stringEncryption(EmailID.ToString()) + "##";
                // OfficeId becomes "" when null but, unlike WorkstationId above, is not trimmed.
                tempString = tempString + encDec.stringEncryption(OfficeId == null? "":OfficeId) + "##";
                tempString = tempString + encDec.stringEncryption(MailingAddress.ToString()) + "##";
            }
            catch (Exception ex)
            {
                // Logs the message together with the exception, then rethrows so the caller sees
                // the failure instead of a partial string.
                logger.fatal("Exception - MCSNotificationDto.getString() : " + ex.Message, ex);
                throw ex;
            }

            logger.debug("end - MCSNotificationDto.getString()");
            return tempString;
        }

        /// <summary>
        /// Fills this instance from an encrypted string. The decrypter is asked for 29 values, and
        /// slot i is converted and stored into the field set below with index i. Fields are
        /// assigned one by one, so if a slot fails to convert, the earlier fields keep their new
        /// values and the later ones keep their old values.
        /// </summary>
        public void setObject(String addString)
        {
            // Must equal the number of slots read below, 0 through 28.
            int recordLength = 29;
            // This array is replaced by the array stringDecryption returns.
            string[] tempArr = new string[recordLength];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            logger.debug("start - MCSNotificationDto.setObject()");

            try
            {
                // If the returned array holds fewer than 29 entries, reading a missing index
                // throws IndexOutOfRangeException, which is logged and rethrown.
                tempArr = encDec.stringDecryption(addString, recordLength);

                // Convert.ToInt32 gives 0 for a null slot but throws FormatException for "" or
                // non-numeric text such as "abc".
                setNofiticationID(Convert.ToInt32(tempArr[0]));
                setNotificationType(tempArr[1]);
                // Convert.ToDateTime gives DateTime.MinValue for null and otherwise parses with
                // the current culture, throwing FormatException when the text does not parse.
                setNofiticationDate(Convert.ToDateTime(tempArr[2]));
                setAccountNbr(Convert.ToInt32(tempArr[3]));
                setFleetNbr(Convert.ToInt16(tempArr[4]));
                setFltExpYear(Convert.ToInt16(tempArr[5]));
                setFltExpMonth(Convert.ToInt16(tempArr[6]));
                setFltType(tempArr[7]);
                setDba(tempArr[8]);
                setFltStatus(tempArr[9]);
                setUsdotNbr(Convert.ToInt32(tempArr[10]));
                setRegistrationName(tempArr[11]);
                setSuppNumber(Convert.ToInt16(tempArr[12]));
                CMVFleetType = tempArr[13];
                setVehNbr(Convert.ToInt32(tempArr[14]));
                setVINNbr(tempArr[15]);
                setPlateNumber(tempArr[16]);
                setUnit_Number(tempArr[17]);
                setModelYear(Convert.ToInt16(tempArr[18]));
                setModelMake(tempArr[19]);
                setCreatedUpdTs(Convert.ToDateTime(tempArr[20]));
                setCreatedUserID(tempArr[21]);
                // Text slots are stored exactly as returned: no trimming, and an empty string
                // stays empty rather than becoming null.
                WorkstationId = tempArr[22];
                LegalName = tempArr[23];
                Firstname = tempArr[24];
                SupportUserID = tempArr[25];
                EmailID = tempArr[26];
                OfficeId = tempArr[27];
                MailingAddress = tempArr[28];
            }
            catch (Exception ex)
            {
                // Logged the same way as in getString, then rethrown. Fields already assigned in
                // the try block are left as set.
                logger.fatal("Exception - MCSNotificationDto.setObject() : " + ex.Message, ex);
                throw ex;
            }

            logger.debug("End - MCSNotificationDto.setObject()");
        }
        public bool equals(Object o)
        {
            return false;
        }
    }

}
