/*
 * Holds the interest-related values of one vehicle record and turns them to and from a single text
 * string. getString converts each field to text, encrypts it on its own with
 * DtoEncryptDecrypt.stringEncryption and ends it with "##". setObject hands such a string and the
 * field count to stringDecryption and reads the returned array back into the fields by position.
 * The two methods must list the 13 fields in the same order, so a field added to one must be added
 * to the other at the same place. Each property and its get/set method pair read and write the
 * same private field.
 */
using System;
namespace Utility.Standard.Dto.IRP
{
    [Serializable()]
    public class VehicleInterestDto
    {
        //Member Declarations
        private int accountNo;
        /// <summary>
        /// Until assigned, numbers stay at 0, dates at DateTime.MinValue and the user id at null;
        /// getString writes a MinValue date as an empty slot.
        /// </summary>
        private decimal baseJurFeeM;
        /// <summary>
        /// getString writes FltExpCcYy before FltExpMm even though they are declared the other way,
        /// because the order in the string comes from getString and setObject, not from these
        /// declarations.
        /// </summary>
        private short fltExpMm;
        private short fltExpCcYy;
        private short fleetNo;
        private short intAddDays;
        /// <summary>
        /// BeginDt, EndDt and LastUpdTs use DateTime.MinValue as their "no date" value, and
        /// setObject restores MinValue from an empty slot.
        /// </summary>
        private System.DateTime beginDt;
        private System.DateTime endDt;
        private decimal intM;
        private System.DateTime lastUpdTs;
        private System.String lastUpdUserId;
        private short supNo;
        private int vehId;
		/// <summary>
		/// Each instance creates its own logger, which only getString and setObject use for
		/// start/end debug lines and for fatal entries on failure.
		/// </summary>
		private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(VehicleInterestDto));

        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public int AccountNo
        {
            get { return accountNo; }

            set { accountNo = value; }
        }
        /// <summary>
        /// The AccountNo property and these two methods share the accountNo field, so a value set
        /// through one is read through the other; getString and setObject use the methods.
        /// </summary>
        public int getAccountNo()
        {
            return accountNo;
        }
        public void setAccountNo(int value)
        {
            accountNo = value;
        }
        
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public decimal BaseJurFeeM
        {
            get { return baseJurFeeM; }

            set { baseJurFeeM = value; }
        }
        public decimal getBaseJurFeeM()
        {
            return baseJurFeeM;
        }
        public void setBaseJurFeeM(decimal value)
        {
            baseJurFeeM = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public short FltExpMm
        {
            get { return fltExpMm; }

            set { fltExpMm = value; }
        }
        public short getFltExpMm()
        {
            return fltExpMm;
        }
        public void setFltExpMm(short value)
        {
            fltExpMm = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public short FltExpCcYy
        {
            get { return fltExpCcYy; }

            set { fltExpCcYy = value; }
        }
        public short getFltExpCcYy()
        {
            return fltExpCcYy;
        }
        public void setFltExpCcYy(short value)
        {
            fltExpCcYy = value;
        }
        
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public short FleetNo
        {
            get { return fleetNo; }

            set { fleetNo = value; }
        }
        public short getFleetNo()
        {
            return fleetNo;
        }
        public void setFleetNo(short value)
        {
            fleetNo = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public short IntAddDays
        {
            get { return intAddDays; }

            set { intAddDays = value; }
        }
        public short getIntAddDays()
        {
            return intAddDays;
        }
        public void setIntAddDays(short value)
        {
            intAddDays = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public System.DateTime BeginDt
        {
            get { return beginDt; }

            set { beginDt = value; }
        }
        public System.DateTime getBeginDt()
        {
            return beginDt;
        }
        public void setBeginDt(System.DateTime value)
        {
            beginDt = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public System.DateTime EndDt
        {
            get { return endDt; }

            set { endDt = value; }
        }
        public System.DateTime getEndDt()
        {
            return endDt;
        }
        public void setEndDt(System.DateTime value)
        {
            endDt = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public decimal IntM
        {
            get { return intM; }

            set { intM = value; }
        }
        public decimal getIntM()
        {
            return intM;
        }
        public void setIntM(decimal value)
        {
            intM = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }

            set { lastUpdTs = value; }
        }
        public System.DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(System.DateTime value)
        {
            lastUpdTs = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public System.String LastUpdUserId
        {
            get { return lastUpdUserId; }

            set { lastUpdUserId = value; }
        }
        public System.String getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(System.String value)
        {
            lastUpdUserId = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public  short SupNo
        {
            get { return supNo; }

            set { supNo = value; }
        }
        public  short getSupNo()
        {
            return supNo;
        }
        public void setSupNo(short value)
        {
            supNo = value;
        }
        /// <summary>
        /// Member's GET/SET ACTION
        /// </summary>
        public int VehId
        {
            get { return vehId; }

            set { vehId = value; }
        }
        public int getVehId()
        {
            return vehId;
        }
        public void setVehId(int value)
        {
            vehId = value;
        }

        /// <summary>
        /// This method is used to Encrypt DTO
        /// </summary>
        /// <returns>
        /// This method returns string
        /// </returns>
        public System.String getString()
        {
            // The string starts empty and is built up one encrypted segment at a time.
            System.String info = "";
            Utility.Standard.Util.DtoEncryptDecrypt encDecrpt = new Utility.Standard.Util.DtoEncryptDecrypt();
            logger.debug("start - VehicleInterestDto.getString()");
            try
            {
                // Every segment is followed by "##", so the result also ends with "##"; for
                // example, AccountNo 1234 and FleetNo 5 begin the string as
                // enc("1234")##enc("5")##, where enc stands for the result of stringEncryption.
                info = encDecrpt.stringEncryption(System.Convert.ToString(getAccountNo())) + "##";
                info = info + encDecrpt.stringEncryption(System.Convert.ToString(getFleetNo())) + "##";
                info = info + encDecrpt.stringEncryption(System.Convert.ToString(getFltExpCcYy())) + "##";
                info = info + encDecrpt.stringEncryption(System.Convert.ToString(getFltExpMm())) + "##";
                info = info + encDecrpt.stringEncryption(System.Convert.ToString(getSupNo())) + "##";
                info = info + encDecrpt.stringEncryption(System.Convert.ToString(getVehId())) + "##";
                info = info + encDecrpt.stringEncryption(System.Convert.ToString(getIntAddDays())) + "##";
                // Convert.ToString on a decimal uses the current culture's decimal separator, and
                // setObject's Convert.ToDecimal reads it back under the culture that is current at
                // that time.
                info = info + encDecrpt.stringEncryption(System.Convert.ToString(getBaseJurFeeM())) + "##";
                info = info + encDecrpt.stringEncryption(System.Convert.ToString(getIntM())) + "##";
                // Writing "" for MinValue lets setObject tell an unset date from a real one
                // without parsing it.
                info = info + encDecrpt.stringEncryption(getBeginDt() == System.DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(getBeginDt())) + "##";
                info = info + encDecrpt.stringEncryption(getEndDt() == System.DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(getEndDt())) + "##";
                // LastUpdTs is written with the default DateTime.ToString rather than
                // StringUtil.DateTimeToString, and setObject reads it back through
                // StringUtil.ConvertToDateTime.
                info = info + encDecrpt.stringEncryption(getLastUpdTs() == System.DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                // A null user id is written as "" and any other value is trimmed, so after a round
                // trip a null comes back as "" and outer spaces are gone.
                info = info + encDecrpt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim() ) + "##";
                
            }
            catch (System.Exception exception)
            {
                // On failure the error is logged and rethrown, so the caller gets no partial
                // string.
                logger.fatal("Exception - VehicleInterestDto.getString() : " + exception.Message, exception);
                throw exception;
            }
            logger.debug("end - VehicleInterestDto.getString()");
            return info;
        }
        

        /// <summary>
        /// This method is used to Decrypt DTO
        /// </summary>
        /// <returns>
        /// This method return void
        /// </returns>
        public void setObject(System.String fleetVehicleString)
        {
            // This must equal the number of "##" segments that getString writes; adding a field
            // means changing both methods and this count.
            int resultCount = 13;
            System.String[] result = new System.String[resultCount];
            Utility.Standard.Util.DtoEncryptDecrypt encDecrpt = new Utility.Standard.Util.DtoEncryptDecrypt();
            logger.debug("start - VehicleInterestDto.setObject()");
            try
            {
                // Each index matches the position of its field in getString: 0 is AccountNo, 1 is
                // FleetNo, and so on up to 12, LastUpdUserId.
                result = encDecrpt.stringDecryption(fleetVehicleString, resultCount);

                // Convert.ToInt32 and Convert.ToInt16 throw a FormatException on non-numeric text,
                // including an empty slot, and an OverflowException when the value is out of
                // range, such as "40000" for a short.
                setAccountNo(System.Convert.ToInt32(result[0]));
                setFleetNo(System.Convert.ToInt16(result[1]));
                setFltExpCcYy(System.Convert.ToInt16(result[2]));
                setFltExpMm(System.Convert.ToInt16(result[3]));
                setSupNo(System.Convert.ToInt16(result[4]));
                setVehId(System.Convert.ToInt32(result[5]));
                setIntAddDays(System.Convert.ToInt16(result[6]));
                setBaseJurFeeM(System.Convert.ToDecimal(result[7]));
                setIntM(System.Convert.ToDecimal(result[8]));
                // An empty slot becomes DateTime.MinValue, which reverses what getString writes
                // for an unset date.
                setBeginDt(result[9] == "" ? System.DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(result[9]));
                setEndDt(result[10] == "" ? System.DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(result[10]));
                setLastUpdTs(result[11] == "" ? System.DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(result[11]));
                // The user id is stored exactly as decrypted, with no trimming and no mapping back
                // to null.
                setLastUpdUserId(result[12]);

            }
            catch (System.Exception exception)
            {
                // The setters run in sequence, so if one slot fails, the fields assigned before it
                // keep their new values and the rest keep their old ones.
                logger.fatal("Exception - VehicleInterestDto.setObject() : " + exception.Message, exception);
                throw exception;
            }
            logger.debug("End - VehicleInterestDto.setObject()");
 
        }
    }
}
