/*
 * Holds one record keyed by session, serial number and page, with account, fleet, expiry,
 * supplement and vehicle numbers, unit, plate and VIN text, a group of single-letter flag fields
 * and many more string properties. A property and, for most values, a get/set method pair both
 * read and write the same private field. getString encrypts 30 of these fields one at a time with
 * DtoEncryptDecrypt and appends "##" after each. setObject reads the same 30 positions back from
 * DtoEncryptDecrypt.stringDecryption, so the two methods must keep the same field order. The copy
 * constructor and Equals each work on their own fixed subset of the fields.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// [Serializable] lets runtime serializers write every instance field, including the logger and
    /// the fields getString leaves out; it is separate from the "##" string format.
    /// </summary>
    [Serializable]
    public class DocuTempDto : IEquatable<DocuTempDto>
    {
        /// <summary>
        /// getString trims this value and sends null as an empty value, and setObject turns an
        /// empty value back into null, so null survives a round trip while a whitespace-only value
        /// comes back as null.
        /// </summary>
        private String sessionId;

        public String SessionId
        {
            get { return this.sessionId; }
            set { this.sessionId = value; }
        }
        public String getSessionId()
        {
            return this.sessionId;
        }
        public void setSessionId(String value)
        {
            sessionId = value;
        }
        //srNo

        private int srNo;

        /// <summary>
        /// Position 1 of the getString/setObject layout and one of the keys Equals compares.
        /// </summary>
        public int SrNo
        {
            get { return this.srNo; }
            set { this.srNo = value; }
        }
        public int getSrNo()
        {
            return srNo;
        }
        public void setSrNo(int value)
        {
            srNo = value;
        }

        //PageNo

        private int pageNo;

        /// <summary>
        /// Position 2 of the layout; Equals ignores it, so two records that differ only by page
        /// compare equal.
        /// </summary>
        public int PageNo
        {
            get { return this.pageNo; }
            set { this.pageNo = value; }
        }
        public int getPageNo()
        {
            return pageNo;
        }
        public void setPageNo(int value)
        {
            pageNo = value;
        }
        // AccountNo 
        private int accountNo = 0;

        /// <summary>
        /// The initializer 0 is the same as the int default; position 3 of the layout.
        /// </summary>
        public int AccountNo
        {
            get { return this.accountNo; }
            set { this.accountNo = value; }
        }
        public int getAccountNo()
        {
            return accountNo;
        }
        public void setAccountNo(int value)
        {
            accountNo = value;
        }

        // FleetNo
        private short fleetNo;

        /// <summary>
        /// Stored as a short, so setObject parses it with Convert.ToInt16; position 4 of the layout
        /// and compared by Equals.
        /// </summary>
        public short FleetNo
        {
            get { return this.fleetNo; }
            set { this.fleetNo = value; }
        }
        public short getFleetNo()
        {
            return fleetNo;
        }
        public void setFleetNo(short value)
        {
            fleetNo = value;
        }

        //FltExpCcYy
        private short fltExpCcYy;

        /// <summary>
        /// Equals compares FltExpCcYy, but not the neighbouring FltExpMm.
        /// </summary>
        public short FltExpCcYy
        {
            get { return this.fltExpCcYy; }
            set { this.fltExpCcYy = value; }
        }
        public short getFltExpCcYy()
        {
            return fltExpCcYy;
        }
        public void setFltExpCcYy(short value)
        {
            fltExpCcYy = value;
        }

        //FltExpMm
        private short fltExpMm;

        public short FltExpMm
        {
            get { return this.fltExpMm; }
            set { this.fltExpMm = value; }
        }
        public short getFltExpMm()
        {
            return fltExpMm;
        }
        public void setFltExpMm(short value)
        {
            fltExpMm = value;
        }

        //SupNo
        private short supNo;

        /// <summary>
        /// Position 7 of the layout and the last numeric key checked by Equals.
        /// </summary>
        public short SupNo
        {
            get
            { return this.supNo; }
            set { this.supNo = value; }
        }
        public short getSupNo()
        {
            return supNo;
        }
        public void setSupNo(short value)
        {
            supNo = value;
        }

        //VehicleId
        private int vehId=0;

        /// <summary>
        /// The property is named VehicleId while the method pair is getVehId/setVehId; all three
        /// share vehId, which is position 8 of the layout.
        /// </summary>
        public int VehicleId
        {
            get { return this.vehId; }
            set { this.vehId = value; }
        }
        public int getVehId()
        {
            return vehId;
        }
        public void setVehId(int value)
        {
            vehId = value;
        }

        //UnitNo
        private String unitNo;

        /// <summary>
        /// Unlike the flag fields, getString passes UnitNo through Convert.ToString without a null
        /// check or Trim, so leading and trailing spaces are kept.
        /// </summary>
        public String UnitNo
        {
            get { return this.unitNo; }
            set { this.unitNo = value; }
        }
        public String getUnitNo()
        {
            return unitNo;
        }
        public void setUnitNo(String value)
        {
            unitNo = value;
        }


        //PlateNo
        private String plateNo;

        public String PlateNo
        {
            get { return this.plateNo; }
            set { this.plateNo = value; }
        }
        public String getPlateNo()
        {
            return plateNo;
        }
        public void setPlateNo(String value)
        {
            plateNo = value;
        }

        //TitleFC

        public String TitleFC
        {
            // "D" and "I" both read as "C", and every other value, null included, passes through
            // unchanged: titleF "I" gives "C", "Y" gives "Y". The == test is ordinal and
            // case-sensitive, so "d" is not mapped.
            get
            {
                if (titleF == "D" || titleF == "I")
                    return "C";
                else
                    return titleF;
            }
        }


        //TitleF
        private String titleF;

        /// <summary>
        /// A read-only property; outside the class the field is written through setTitleF, and
        /// TitleFC derives from the same field on each read.
        /// </summary>
        public String TitleF
        {
            get { return this.titleF; }
        }
        public String getTitleF()
        {
            return titleF;
        }
        public void setTitleF(String value)
        {
            titleF = value;
        }

        //FedVehUseTaxFC

        public String FedVehUseTaxFC
        {
            // Same "D"/"I" to "C" mapping as TitleFC.
            get
            {
                if (fedVehUseTaxF == "D" || fedVehUseTaxF == "I")
                    return "C";
                else
                    return fedVehUseTaxF;
            }
            // Only this FC property has a setter; it stores the raw value, so after setting "D"
            // FedVehUseTaxF returns "D" while FedVehUseTaxFC returns "C".
            set { fedVehUseTaxF = value; }
        }

        //FedVehUseTaxF
        private String fedVehUseTaxF;

        /// <summary>
        /// No setter here; writes come through setFedVehUseTaxF or the FedVehUseTaxFC setter.
        /// </summary>
        public String FedVehUseTaxF
        {
            get { return this.fedVehUseTaxF; }
        }
        public String getFedVehUseTaxF()
        {
            return fedVehUseTaxF;
        }
        public void setFedVehUseTaxF(String value)
        {
            fedVehUseTaxF = value;
        }

        //Mcs150FC

        public String Mcs150FC
        {
            // Same "D"/"I" to "C" mapping as TitleFC; Mcs150F keeps the raw value.
            get
            {
                if (mcs150F == "D" || mcs150F == "I")
                    return "C";
                else
                    return mcs150F;
            }
        }

        //Mcs150F
        private String mcs150F;

        public String Mcs150F
        {
            get { return this.mcs150F; }
        }
        public String getMcs150F()
        {
            return mcs150F;
        }
        public void setMcs150F(String value)
        {
            mcs150F = value;
        }

        //PlateReturnedFC

        public String PlateReturnedFC
        {
            // Same "D"/"I" to "C" mapping; PlateReturnedF keeps the raw value at position 14 of
            // the layout.
            get
            {
                if (plateReturnedF == "D" || plateReturnedF == "I")
                    return "C";
                else
                    return plateReturnedF;
            }
        }

        //PlateReturnedF
        private String plateReturnedF;

        public String PlateReturnedF
        {
            get { return this.plateReturnedF; }
        }
        public String getPlateReturnedF()
        {
            return plateReturnedF;
        }
        public void setPlateReturnedF(String value)
        {
            plateReturnedF = value;
        }

        //AdvalorenFC

        public String AdvalorenFC
        {
            // Same "D"/"I" to "C" mapping; the raw advalorenF is written at position 15.
            get
            {
                if (advalorenF == "D" || advalorenF == "I")
                    return "C";
                else
                    return advalorenF;
            }
        }


        //AdvalorenF
        private String advalorenF;

        public String AdvalorenF
        {
            get { return this.advalorenF; }
        }
        public String getAdvalorenF()
        {
            return advalorenF;
        }
        public void setAdvalorenF(String value)
        {
            advalorenF = value;
        }

        //SalesTaxFC

        public String SalesTaxFC
        {
            // Same "D"/"I" to "C" mapping; the raw salesTaxF is written at position 16.
            get
            {
                if (salesTaxF == "D" || salesTaxF == "I")
                    return "C";
                else

                    return salesTaxF;


            }
        }


        //SalesTaxF
        private String salesTaxF;

        public String SalesTaxF
        {
            get { return this.salesTaxF; }
        }
        public String getSalesTaxF()
        {
            return salesTaxF;
        }
        public void setSalesTaxF(String value)
        {
            salesTaxF = value;
        }

        //NonUseFC		

        public String NonUseFC
        {
            get
            {
                // Same "D"/"I" to "C" mapping; the raw nonUseF is written at position 17.
                if (nonUseF == "D" || nonUseF == "I")
                    return "C";
                else
                    return nonUseF;

            }
        }


        //NonUseF
        private String nonUseF;

        public String NonUseF
        {
            get { return this.nonUseF; }
        }
        public String getNonUseF()
        {
            return nonUseF;
        }
        public void setNonUseF(String value)
        {
            nonUseF = value;
        }

        //CabCardReturnFC		

        public String CabCardReturnFC
        {
            get
            {
                // Same "D"/"I" to "C" mapping; the raw cabCardReturnF is written at position 18.
                if (cabCardReturnF == "D" || cabCardReturnF == "I")
                    return "C";
                else
                    return cabCardReturnF;


            }
        }


        //CabCardReturnF
        private String cabCardReturnF;

        public String CabCardReturnF
        {
            get { return this.cabCardReturnF; }
        }
        public String getCabCardReturnF()
        {
            return cabCardReturnF;
        }
        public void setCabCardReturnF(String value)
        {
            cabCardReturnF = value;
        }

        //OverrideFC		

        public String OverrideFC
        {
            get
            {
                // Only "D" is mapped to "C" here; "I" passes through unchanged, unlike the other
                // FC properties.
                if (overrideF == "D")
                    return "C";
                else
                    return overrideF;

            }
        }


        //OverrideF
        private String overrideF;

        public String OverrideF
        {
            get { return this.overrideF; }
        }
        public String getOverrideF()
        {
            return overrideF;
        }
        public void setOverrideF(String value)
        {
            overrideF = value;
        }

        //MoreDocsFC

        public String MoreDocsFC
        {
            // Returns the raw moreDocsF with no mapping, so MoreDocsFC and MoreDocsF always return
            // the same value.
            get { return this.moreDocsF; }
        }


        //MoreDocsF
        private String moreDocsF;

        public String MoreDocsF
        {
            get { return this.moreDocsF; }
        }
        public String getMoreDocsF()
        {
            return moreDocsF;
        }
        public void setMoreDocsF(String value)
        {
            moreDocsF = value;
        }

        //Comments
        private String comments;

        /// <summary>
        /// Trimmed by getString at position 21. setObject stores what stringDecryption returns
        /// there without the empty-to-null step used for SessionId.
        /// </summary>
        public String Comments
        {
            get { return this.comments; }
            set { this.comments = value; }
        }
        public String getComments()
        {
            return comments;
        }
        public void setComments(String value)
        {
            comments = value;
        }

        //UpdateF
        private String updateF;

        /// <summary>
        /// Written by getString at position 23 and read back by setObject, but not assigned by the
        /// copy constructor, so a copy keeps null here.
        /// </summary>
        public String UpdateF
        {
            get { return this.updateF; }
            set { this.updateF = value; }
        }
        public String getUpdateF()
        {
            return updateF;
        }
        public void setUpdateF(String value)
        {
            updateF = value;
        }

        //VinId

        private String vinId;

        /// <summary>
        /// Position 22; like UnitNo and PlateNo it is not trimmed before encryption.
        /// </summary>
        public String VinId
        {
            get { return this.vinId; }
            set { this.vinId = value; }
        }
        public String getVinId()
        {
            return vinId;
        }
        public void setVinId(String value)
        {
            vinId = value;
        }

        //Owner

        private String owner;

        /// <summary>
        /// Owner has no get/set method pair and takes no part in getString, setObject, the copy
        /// constructor or Equals.
        /// </summary>
        public String Owner
        {
            get { return this.owner; }
            set { this.owner = value; }
        }

        /// <summary>
        /// This and the uppercase auto-properties after it, through TRL, only store values; none of
        /// them is read by getString, setObject, the copy constructor or Equals.
        /// </summary>
        public string TTL
        {
            get;
            set;
        }

        public string INS
        {
            get;
            set;
        }

        public string SLT
        {
            get;
            set;
        }

        public string PVT
        {
            get;
            set;
        }

        public string PS4
        {
            get;
            set;
        }

        public string SRF
        {
            get;
            set;
        }

        public string OPR
        {
            get;
            set;
        }

        public string INR
        {
            get;
            set;
        }

        public string IFC
        {
            get;
            set;
        }

        public string VI
        {
            get;
            set;
        }

        public string POW
        {
            get;
            set;
        }

        public string FADI
        {
            get;
            set;
        }

        public string INQ
        {
            get;
            set;
        }

        public string PLDT
        {
            get;
            set;
        }

        public string SLI
        {
            get;
            set;
        }

        public string PLRTN
        {
            get;
            set;
        }

        public string EDS
        {
            get;
            set;
        }
        public string CBR
        {
            get;
            set;
        }

        public string POS
        {
            get;
            set;
        }

        public string POT
        {
            get;
            set;
        }


        public string TRL
        {
            get;
            set;
        }


        /// <summary>
        /// A new logger is created per instance and used for the start/end debug messages and the
        /// fatal log in getString and setObject.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(VehicleSupplementDto));

        /// <summary>
        /// Leaves every field at its initializer or type default: strings null, numbers 0, DateTime
        /// fields at DateTime.MinValue.
        /// </summary>
        public DocuTempDto() { }

        /// <summary>
        /// Copies the key numbers, the flag fields, unit, plate, VIN, comments, title, delete and
        /// office values and plateReturnDate from another instance. UpdateF, Owner, the
        /// auto-properties and the region fields other than plateReturnDate are not assigned, so
        /// they keep their defaults. A null argument throws NullReferenceException at the first
        /// getter call.
        /// </summary>
        public DocuTempDto(DocuTempDto docuTempDto)
        {


            this.accountNo = docuTempDto.getAccountNo();
            this.fleetNo = docuTempDto.getFleetNo();
            this.fltExpCcYy = docuTempDto.getFltExpCcYy();
            this.supNo = docuTempDto.getSupNo();
            this.fltExpMm = docuTempDto.getFltExpMm();
            this.cabCardReturnF = docuTempDto.getCabCardReturnF();
            this.advalorenF = docuTempDto.getAdvalorenF();
            this.titleF = docuTempDto.getTitleF();
            this.fedVehUseTaxF = docuTempDto.getFedVehUseTaxF();
            this.salesTaxF = docuTempDto.getSalesTaxF();
            this.nonUseF = docuTempDto.getNonUseF();
            this.mcs150F = docuTempDto.getMcs150F();
            this.plateReturnedF = docuTempDto.getPlateReturnedF();
            this.sessionId = docuTempDto.getSessionId();
            this.srNo = docuTempDto.getSrNo();
            this.pageNo = docuTempDto.getPageNo();
            this.unitNo = docuTempDto.getUnitNo();
            this.plateNo = docuTempDto.getPlateNo();
            this.vinId = docuTempDto.getVinId();
            this.vehId = docuTempDto.getVehId();
            this.overrideF = docuTempDto.getOverrideF();
            this.moreDocsF = docuTempDto.getMoreDocsF();
            this.comments = docuTempDto.getComments();

            // Fields declared lower in the class are read through their get methods, DeleteReasonF
            // is set through its property, and OfficeId and plateReturnDate are read straight from
            // the other instance.
            this.titleNbr = docuTempDto.getTitleNbr();
            this.titleJur = docuTempDto.getTitleJur();

            this.deleteDate = docuTempDto.getDeleteDate();
            this.DeleteReasonF = docuTempDto.getDeleteReasonF();        
            this.OfficeId = docuTempDto.OfficeId;
            this.plateReturnDate = docuTempDto.plateReturnDate;

        }

        /// <summary>
        /// Each value is encrypted on its own and followed by "##", the last one included. The
        /// position of each field must match the index setObject reads, so adding or reordering a
        /// field means changing both methods and setObject's bufferSize. Any exception is logged as
        /// fatal and rethrown, and the end debug message is then skipped.
        /// </summary>
        public string getString()
        {
            string inputStr = "";
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - DocuTempDto.getString()");
            try
            {


                // String fields get a null check and Trim, so null and whitespace-only values are
                // both encrypted as an empty string.
                inputStr = encryptDecrypt.stringEncryption(this.getSessionId() == null ? "" : this.getSessionId().Trim()) + "##";

                // Numbers become plain text before encryption, for example SrNo 42 becomes "42".
                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getSrNo())) + "##";
                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getPageNo())) + "##";
                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getAccountNo())) + "##";
                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getFleetNo())) + "##";
                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getFltExpCcYy())) + "##";
                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getFltExpMm())) + "##";
                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getSupNo())) + "##";
                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getVehId())) + "##";
                // Convert.ToString hands a string argument through as it is, so UnitNo, PlateNo
                // and VinId reach stringEncryption without a null check or Trim.
                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getUnitNo())) + "##";

                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getPlateNo())) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getTitleF() == null ? "" : this.getTitleF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getFedVehUseTaxF() == null ? "" : this.getFedVehUseTaxF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getMcs150F() == null ? "" : this.getMcs150F().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getPlateReturnedF() == null ? "" : this.getPlateReturnedF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getAdvalorenF() == null ? "" : this.getAdvalorenF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getSalesTaxF() == null ? "" : this.getSalesTaxF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getNonUseF() == null ? "" : this.getNonUseF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getCabCardReturnF() == null ? "" : this.getCabCardReturnF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getOverrideF() == null ? "" : this.getOverrideF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getMoreDocsF() == null ? "" : this.getMoreDocsF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(this.getComments() == null ? "" : this.getComments().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption(Convert.ToString(this.getVinId())) + "##"; ;
                inputStr += encryptDecrypt.stringEncryption(this.getUpdateF() == null ? "" : this.getUpdateF().Trim()) + "##";

                inputStr += encryptDecrypt.stringEncryption((this.getTitleNbr() == null) ? "" : getTitleNbr().Trim()) + "##";
                inputStr += encryptDecrypt.stringEncryption((this.getTitleJur() == null) ? "" : getTitleJur().Trim()) + "##";
                // Dates are turned into text by StringUtil.DateTimeToString; an unset deleteDate
                // is DateTime.MinValue at this point.
                inputStr += encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(getDeleteDate())) + "##";
                inputStr += encryptDecrypt.stringEncryption((this.getDeleteReasonF() == null) ? "" : getDeleteReasonF().Trim()) + "##";
                // The null test reads the officeId field and Trim is called through the OfficeId
                // property; both reach the same value.
                inputStr += encryptDecrypt.stringEncryption((this.officeId == null) ? "" : this.OfficeId.Trim()) + "##";
                inputStr += encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(plateReturnDate)) + "##";



            }
            catch (Exception exception)
            {

                logger.fatal("Exception - DocuTempDto.getString() : " + exception.Message, exception);
                throw exception;
            }
            logger.debug("end - DocuTempDto.getString()");
            return inputStr;
        }


        /// <summary>
        /// Rebuilds the object from a string produced by getString. Index i of the decrypted array
        /// is assigned to the field getString wrote at position i. Assignments run in order with no
        /// rollback, so if a conversion throws, the fields before it already hold new values and
        /// the later ones keep their old values; the exception is logged and rethrown.
        /// </summary>
        public void setObject(String fleetVehicleString)
        {

            // Must equal the number of values getString writes, 30, which is the highest index
            // read below (29) plus one.
            int bufferSize = 30;
            // This array is replaced by the one stringDecryption returns.
            String[] fleetVehicle = new String[bufferSize];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();


            logger.debug("start - docuTempDto.setObject()");
            try
            {

                fleetVehicle = encryptDecrypt.stringDecryption(fleetVehicleString, bufferSize);
                // Only SessionId maps an empty value to null; the other string fields keep
                // whatever text comes back.
                setSessionId((fleetVehicle[0].Equals("")) ? null : fleetVehicle[0]);
                // Convert.ToInt32 returns 0 for null and throws FormatException on empty or
                // non-numeric text.
                setSrNo(Convert.ToInt32(fleetVehicle[1]));
                setPageNo(Convert.ToInt32(fleetVehicle[2]));
                setAccountNo(Convert.ToInt32(fleetVehicle[3]));
                // Convert.ToInt16 throws OverflowException for text outside -32768..32767, for
                // example "32768".
                setFleetNo(Convert.ToInt16(fleetVehicle[4]));
                setFltExpCcYy(Convert.ToInt16(fleetVehicle[5]));
                setFltExpMm(Convert.ToInt16(fleetVehicle[6]));
                setSupNo(Convert.ToInt16(fleetVehicle[7]));
                setVehId(Convert.ToInt32(fleetVehicle[8]));
                setUnitNo(fleetVehicle[9]);
                setPlateNo(fleetVehicle[10]);

                // setTitleF stores the raw flag; TitleFC applies its mapping only when it is read,
                // so nothing is mapped here.
                setTitleF(fleetVehicle[11]);

                setFedVehUseTaxF(fleetVehicle[12]);

                setMcs150F(fleetVehicle[13]);

                setPlateReturnedF(fleetVehicle[14]);

                setAdvalorenF(fleetVehicle[15]);

                setSalesTaxF(fleetVehicle[16]);

                setNonUseF(fleetVehicle[17]);

                setCabCardReturnF(fleetVehicle[18]);

                setOverrideF(fleetVehicle[19]);

                setMoreDocsF(fleetVehicle[20]);

                setComments(fleetVehicle[21]);
                setVinId(fleetVehicle[22]);

                setUpdateF(fleetVehicle[23]);
                setTitleNbr(fleetVehicle[24]);
                setTitleJur(fleetVehicle[25]);

                // Parsed by StringUtil.ConvertToDateTime from the text that getString produced
                // with StringUtil.DateTimeToString.
                setDeleteDate(StringUtil.ConvertToDateTime(fleetVehicle[26]));
                setDeleteReasonF(fleetVehicle[27]);
                // OfficeId and plateReturnDate have no set method and are assigned directly from
                // positions 28 and 29.
                OfficeId = fleetVehicle[28];
                plateReturnDate = StringUtil.ConvertToDateTime(fleetVehicle[29]);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception - docuTempDto.setObject() : " + exception.Message, exception);
                throw exception;
            }
            logger.debug("End - DocuTempDto.setObject()");

        }


        //titleNbr

        private String titleNbr;

        /// <summary>
        /// Position 24 of the layout; getString trims it and sends null as an empty value.
        /// </summary>
        public String TitleNbr
        {
            get { return titleNbr; }
            set { this.titleNbr = value; }
        }
        public String getTitleNbr()
        {
            return titleNbr;
        }
        public void setTitleNbr(String titleNbr)
        {
            this.titleNbr = titleNbr;
        }

        //titleJur

        private String titleJur;

        /// <summary>
        /// Position 25 of the layout, with the same null and trim handling as TitleNbr.
        /// </summary>
        public String TitleJur
        {
            get { return titleJur; }
            set { this.titleJur = value; }
        }
        public String getTitleJur()
        {
            return titleJur;
        }
        public void setTitleJur(String titleJur)
        {
            this.titleJur = titleJur;
        }

        //deleteReasonF

        private String deleteReasonF;

        /// <summary>
        /// Position 27 of the layout, copied by the copy constructor through this property.
        /// </summary>
        public String DeleteReasonF
        {
            get { return deleteReasonF; }
            set { this.deleteReasonF = value; }
        }
        public String getDeleteReasonF()
        {
            return deleteReasonF;
        }
        public void setDeleteReasonF(String value)
        {
            deleteReasonF = value;
        }

        //deleteDate

        DateTime deleteDate;

        /// <summary>
        /// DateTime is a value type, so an unset delete date is DateTime.MinValue rather than null;
        /// position 26 of the layout.
        /// </summary>
        public DateTime DeleteDate
        {
            get { return deleteDate; }
            set { this.deleteDate = value; }
        }
        public DateTime getDeleteDate()
        {
            return deleteDate;
        }
        public void setDeleteDate(DateTime date)
        {
            this.deleteDate = date;
        }

        //officeId

        string officeId;

        /// <summary>
        /// Has no method pair; position 28 of the layout and copied by the copy constructor.
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        /// <summary>
        /// Equal when AccountNo, FleetNo, FltExpCcYy, SrNo and SupNo match and SessionId passes
        /// StringUtil.equalsIgnoreCase; every other field, including PageNo, FltExpMm and
        /// VehicleId, is ignored. For example, two records with account 100, fleet 1, FltExpCcYy 7,
        /// serial 3, supplement 0 and the same session compare equal even when their plates differ.
        /// A null argument throws NullReferenceException.
        /// </summary>
        public bool Equals(DocuTempDto docuTempDto)
        {
            
           // The tests are joined with ||, so the first key that differs ends the check.
           if (docuTempDto.AccountNo != AccountNo || docuTempDto.FleetNo != FleetNo || docuTempDto.FltExpCcYy != FltExpCcYy || docuTempDto.SrNo != SrNo || !StringUtil.equalsIgnoreCase(docuTempDto.SessionId, SessionId) ||
                docuTempDto.SupNo != SupNo)
            {
               return false;
           }

           return true;
        }

        #region registration de-comments 2016 April


        //OCSTF
        /// <summary>
        /// CAB_CD_RJD_T.OPTN_SUBTTL_REQD_TRMS_CD
        /// </summary>
        private string ocstf;

        /// <summary>
        /// Apart from PlateReturnDate, the properties in this region only store values and are not
        /// used by getString, setObject, the copy constructor or Equals.
        /// </summary>
        public string OCSTF
        {
            get { return ocstf; }
            set { this.ocstf = value; }
        }

        //LAPV
        ///CAB_CD_RJD_T.LESSOR_APPLICANT_IND
        ///
        private string lapv;

        public string LAPV
        {
            get { return lapv; }
            set { this.lapv = value; }
        }

        //BOSL
        //CAB_CD_RJD_T.VEH_BODY_STYL_CD
        private string bosl;

        public string BOSL
        {
            get { return bosl; }
            set { this.bosl = value; }
        }

        //LSAGR
        // CAB_CD_RJD_T.LESSOR_SIG_TO_AGR_IND 
        private string lsagr;

        public string LSAGR
        {
            get { return lsagr; }
            set { this.lsagr = value; }
        }

        //LRELS
        // CAB_CD_RJD_T.LESSOR_REL_SUPP_DOCMNT_IND
        private string lrels;

        public string LRELS
        {
            get { return lrels; }
            set { this.lrels = value; }
        }
        //OPOAT
        // CAB_CD_RJD_T.ODMTR_RDG_OTH_ODMTR_IND
        private string opoat;

        public string OPOAT
        {
            get { return opoat; }
            set { this.opoat = value; }
        }

        //OPPOS

        ///  <summary>
        /// CAB_CD_RJD_T.ODMTR_RDG_PLCARD_IND
        /// </summary>
        private string oppos;

        public string OPPOS
        {
            get { return oppos; }
            set { this.oppos = value; }
        }


        //OVPOS
        /// <summary>
        /// //CAB_CD_RJD_T.ODMTR_RDG_VLTD_INSP_IND 
        /// </summary>
        private string ovpos;

        public string OVPOS
        {
            get { return ovpos; }
            set { this.ovpos = value; }
        }

        //OOSP
        /// <summary>
        /// //CAB_CD_RJD_T.ODMTR_RDG_VLTD_VTR_PROV_IND 
        /// </summary>
        private string oosp;

        public string OOSP
        {
            get { return oosp; }
            set { this.oosp = value; }
        }


        //OSSCF

        /// <summary>
        ///CAB_CD_RJD_T.SUPP_DOCMNT_SCHNOL_BUS_CRTCT_CD
        /// </summary>
        private string osscf;

        public string OSSCF
        {
            get { return osscf; }
            set { this.osscf = value; }
        }


        //EMTST
        ///  <summary>
        /// CAB_CD_RJD_T.EMSN_TEST_CERT_CD 
        /// </summary>
        private string emtst;

        public string EMTST
        {
            get { return emtst; }
            set { this.emtst = value; }
        }

        //ONVIS
        /// <summary>
        /// //CAB_CD_RJD_T.ODMTR_RDG_NA_VLTD_IND
        /// </summary>
        private string onvis;

        public string ONVIS
        {
            get { return onvis; }
            set { this.onvis = value; }
        }


        //OOPRV
        ///  <summary>
        /// //CAB_CD_RJD_T.ODMTR_RDG_PLS_NOTE_IND
        /// </summary>
        private string ooprv;

        public string OOPRV
        {
            get { return ooprv; }
            set { this.ooprv = value; }
        }


        //OTLE
        /// <summary>
        /// //CAB_CD_RJD_T.ODMTR_RDG_TLTOL_LSG_CO_IND 
        /// </summary>
        private string otle;

        public string OTLE
        {
            get { return otle; }
            set { this.otle = value; }
        }

        //OCFO
        /// <summary>
        /// //CAB_CD_RJD_T.ODMTR_RDG_CRNT_FLT_OWNR_IND 
        /// </summary>
        private string ocfo;

        public string OCFO
        {
            get { return ocfo; }
            set { this.ocfo = value; }
        }


        //OPCNL
        /// <summary>
        /// //CAB_CD_RJD_T.ODMTR_RDG_PRP_CCTL_LK_IND 
        /// </summary>
        private string opcnl;

        public string OPCNL
        {
            get { return opcnl; }
            set { this.opcnl = value; }
        }

        //OSTIN
        /// <summary>
        /// //CAB_CD_RJD_T.ODMTR_RDG_STRT_INT_MESR_IND 
        /// </summary>
        private string ostin;

        public string OSTIN
        {
            get { return ostin; }
            set { this.ostin = value; }
        }

        //SRLV6
        /// <summary>
        /// //CAB_CD_RJD_T.SELD_VEH6_CO_NM 
        /// </summary>
        private string srlv6;

        public string SRLV6
        {
            get { return srlv6; }
            set { this.srlv6 = value; }
        }

        //IRPPL
        ///  <summary>
        /// //PE_AFF_PLATES_T.PLATE_ID 
        /// </summary>
        private string irppl;

        public string IRPPL
        {
            get { return irppl; }
            set { this.irppl = value; }
        }

        //PLCRP 
        /// <summary>
        /// //CAB_CD_RJD_T.PRLMN_TAG_XTRC_REPRT_CD
        /// </summary>
        private string plcrp;

        public string PLCRP
        {
            get { return plcrp; }
            set { this.plcrp = value; }
        }


        //PRSZP 
        ///  <summary>
        /// //CAB_CD_RJD_T.PLT_SIZE_CD
        /// </summary>
        private string prszp;

        public string PRSZP
        {
            get { return prszp; }
            set { this.prszp = value; }
        }


        //STFMG 
        /// <summary>
        /// //CAB_CD_RJD_T.SLT_FRM_GGR_CD
        /// </summary>
        private string stfmg;

        public string STFMG
        {
            get { return stfmg; }
            set { this.stfmg = value; }
        }


        //STRNU 
        /// <summary>
        /// //CAB_CD_RJD_T.SLT_TRANSNBR
        /// </summary>
        private string strnu;

        public string STRNU
        {
            get { return strnu; }
            set { this.strnu = value; }
        }


        //ADENS
        ///  <summary>
        /// //CA_GLBL_RJD_T.OWNED_BY_OTH_FLT_CD
        /// </summary>
        private string adens;

        public string ADENS
        {
            get { return adens; }
            set { this.adens = value; }
        }

        //B3CSF
        /// <summary>
        /// Driver_CheckBox
        /// </summary>
        private string b3csf;

        public string B3CSF
        {
            get { return b3csf; }
            set { this.b3csf = value; }
        }
        //OWGTS
        /// <summary>
        /// //CA_GLBL_RJD_T.OWNED_BY_OTH_FLT_WGT_TYP_CD
        /// </summary>
        private string owgts;

        public string OWGTS
        {
            get { return owgts; }
            set { this.owgts = value; }
        }

        /// <summary>
        /// DocNo, DocStatInd, ApplicationType and DocType have a property only, with no method
        /// pair.
        /// </summary>
        private int docNo;

        public int DocNo
        {
            get { return docNo; }
            set { this.docNo = value; }
        }

        private string docStatInd;

        public string DocStatInd
        {
            get { return docStatInd; }
            set { this.docStatInd = value; }
        }

        private string applicationType;

        public string ApplicationType
        {
            get { return applicationType; }
            set { this.applicationType = value; }
        }

        private string docType;

        public string DocType
        {
            get { return docType; }
            set { this.docType = value; }
        }

        //PlateReturnDate
        private DateTime plateReturnDate;

        /// <summary>
        /// PlateReturnDate
        /// </summary>
        public DateTime PlateReturnDate
        {
            // Unlike its neighbours in this region, plateReturnDate is copied by the copy
            // constructor and written at position 29 by getString.
            get { return plateReturnDate; }
            set { this.plateReturnDate = value; }
        }

        /// <summary>
        /// HVUT, REG, LSC and BOS each wrap an underscore-prefixed private field and have no method
        /// pair.
        /// </summary>
        private string _HVUT;
        /// <summary>
        /// Plate Type : HVUT
        /// </summary>
        public string HVUT
        {
            get { return _HVUT; }
            set { _HVUT = value; }
        }

        private string _REG;
        /// <summary>
        /// Plate Type : REG
        /// </summary>
        public string REG
        {
            get { return _REG; }
            set { _REG = value; }
        }
        private string _LSC;
        /// <summary>
        /// Plate Type : LSC
        /// </summary>
        public string LSC
        {
            get { return _LSC; }
            set { _LSC = value; }
        }

        private string _BOS;
        /// <summary>
        /// Plate Type : BOS
        /// </summary>
        public string BOS
        {
            get { return _BOS; }
            set { _BOS = value; }
        }
        #endregion
    }
}
