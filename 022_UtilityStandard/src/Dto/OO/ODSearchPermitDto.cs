/*
 * Carries permit search values, most of them mirrored by a property and a get/set pair, and
 * encodes thirteen of them as separately encrypted pieces joined by "##". setObject reads the same
 * thirteen pieces by index, so their order and numColumns = 13 must follow getString. The expiry
 * date is written month-first in the invariant culture and read back with that culture, while the
 * effective date stays plain text. PermitMm is the only value reached through its property alone.
 */
using System;
using System.Globalization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class ODSearchPermitDto
    {
        private int accountNbr;
        private string permitCD;
        /// <summary>
        /// PermitCCYY, SuppNbr and PermitMm are Int16, so setObject throws OverflowException for a
        /// piece outside -32768 to 32767.
        /// </summary>
        private Int16 permitCCYY;
        private int seqNbr;
        private int accUID;
        private string permitNbr;
        /// <summary>
        /// The effective date is kept as text and is trimmed but never parsed during encoding,
        /// whereas the expiry date is a DateTime.
        /// </summary>
        private string permitEffDT;
        private DateTime permitExpDT;
        private int vehID;
        private string Vin;
        private string Plate_Nbr;
        private Int16 suppNbr;
        private string regName;
        private Int16 permitMm;

        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public int getAccountNbr() { return accountNbr; }
        public void setAccountNbr(int value) { accountNbr = value; }

        public string PermitCD
        {
            get { return permitCD; }
            set { permitCD = value; }
        }
        public string getPermitCD() { return permitCD; }
        public void setPermitCD(string value) { permitCD = value; }

        public Int16 PermitCCYY
        {
            get { return permitCCYY; }
            set { permitCCYY = value; }
        }
        public Int16 getPermitCCYY() { return permitCCYY; }
        public void setPermitCCYY(Int16 value) { permitCCYY = value; }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }
        public int getSeqNbr() { return seqNbr; }
        public void setSeqNbr(int value) { seqNbr = value; }

        public int AccUID
        {
            get { return accUID; }
            set { accUID = value; }
        }
        public int getAccUID() { return accUID; }
        public void setAccUID(int value) { accUID = value; }

        public string PermitNbr
        {
            get { return permitNbr; }
            set { permitNbr = value; }
        }
        public string getPermitNbr() { return permitNbr; }
        public void setPermitNbr(string value) { permitNbr = value; }

        public string PermitEffDT
        {
            get { return permitEffDT; }
            set { permitEffDT = value; }
        }
        public string getPermitEffDT() { return permitEffDT; }
        public void setPermitEffDT(string value) { permitEffDT = value; }

        public DateTime PermitExpDT
        {
            get { return permitExpDT; }
            set { permitExpDT = value; }
        }
        public DateTime getPermitExpDT() { return permitExpDT; }
        public void setPermitExpDT(DateTime value) { permitExpDT = value; }

        public int VehID
        {
            get { return vehID; }
            set { vehID = value; }
        }
        public int getVehID() { return vehID; }
        public void setVehID(int value) { vehID = value; }

        public string VIN
        {
            get { return Vin; }
            set { Vin = value; }
        }
        public string getVIN() { return Vin; }
        public void setVIN(string value) { Vin = value; }

        public string PLATE_NBR
        {
            get { return Plate_Nbr; }
            set { Plate_Nbr = value; }
        }

        public string getPLATE_NBR() { return Plate_Nbr; }
        public void setPLATE_NBR(string value) { Plate_Nbr = value; }

        public Int16 SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }

        public Int16 getSuppNbr() { return suppNbr; }
        public void setSuppNbr(Int16 value) { suppNbr = value; }

        public string RegName
        {
            get { return regName; }
            set { regName = value; }
        }

        public string getRegName() { return regName; }
        public void setRegName(string value) { regName = value; }

        public Int16 PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }

        /// <summary>
        /// Writes AccountNbr, PermitCD, PermitCCYY, SeqNbr, AccUID, PermitNbr, PermitEffDT,
        /// PermitExpDT, VehID, VIN, PLATE_NBR, SuppNbr and PermitMm in that order, each encrypted
        /// and followed by "##". The first piece is assigned rather than appended, so the string
        /// starts fresh.
        /// </summary>
        public string getString()
        {
            string returnValue = "";
            DtoEncryptDecrypt DtoEnDe = new DtoEncryptDecrypt();
            logger.debug("start - ODSearchPermitDto.getString()");
            try
            {
                returnValue = DtoEnDe.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                // PermitCD and PermitNbr go through Convert.ToString without trimming, unlike
                // PermitEffDT and VIN.
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getPermitCD())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getPermitCCYY())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getAccUID())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getPermitNbr())) + "##";
                returnValue += DtoEnDe.stringEncryption(getPermitEffDT() == null ? "" : getPermitEffDT().Trim()) + "##";
                // An unset expiry (DateTime.MinValue) is written empty. Any other expiry is
                // formatted as a two-digit month, a two-digit day and a four-digit year joined by
                // hyphens, the same on every machine culture.
                returnValue += DtoEnDe.stringEncryption(getPermitExpDT() == DateTime.MinValue ? "" : getPermitExpDT().ToString("MM-dd-yyyy", CultureInfo.InvariantCulture)) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getVehID())) + "##";
                returnValue += DtoEnDe.stringEncryption(getVIN() == null ? "" : getVIN().Trim()) + "##";
                // The plate number is null-checked but not trimmed, so its spaces survive the
                // round trip while VIN's do not.
                returnValue += DtoEnDe.stringEncryption(getPLATE_NBR() == null ? "" : getPLATE_NBR()) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(getSuppNbr())) + "##";
                returnValue += DtoEnDe.stringEncryption(Convert.ToString(PermitMm)) + "##";
            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODSearchPermitDto.getString() : " + e.Message, e);
                throw e;
            }
            // The end debug line also carries the whole encoded string.
            logger.debug("end - ODSearchPermitDto.getString()" + returnValue);
            return returnValue;
        }

        /// <summary>
        /// Setters follow piece order, so a parse failure stops part-way: fields before the bad
        /// piece hold new values, the rest keep old ones, and the exception is logged and rethrown.
        /// </summary>
        public void setObject(string searchPermitString)
        {
            int numColumns = 13;
            string[] values = new string[numColumns];
            DtoEncryptDecrypt DtoEnDe = new DtoEncryptDecrypt();
            logger.debug("start - ODSearchPermitDto.setObject()");
            try
            {
                values = DtoEnDe.stringDecryption(searchPermitString, numColumns);
                setAccountNbr(Convert.ToInt32(values[0]));
                setPermitCD(values[1]);
                // Convert.ToInt16 throws FormatException on an empty or non-numeric piece and
                // OverflowException above 32767, so any four-digit year fits.
                setPermitCCYY(Convert.ToInt16(values[2]));
                setSeqNbr(Convert.ToInt32(values[3]));
                setAccUID(Convert.ToInt32(values[4]));
                setPermitNbr(values[5]);
                setPermitEffDT(values[6]);
                // Convert.ToDateTime uses the invariant culture, which reads the month-first
                // form written by getString.
                setPermitExpDT(values[7].Equals("") ? DateTime.MinValue : Convert.ToDateTime(values[7], CultureInfo.InvariantCulture));
                setVehID(Convert.ToInt32(values[8]));
                setVIN(values[9]);
                setPLATE_NBR(values[10]);
                setSuppNbr(Convert.ToInt16(values[11]));
                // PermitMm is assigned through its property because it has no set method; index 12
                // is the last piece.
                PermitMm = Convert.ToInt16(values[12]);
            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODSupplementDto.setObject() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - ODSupplementDto.setObject()");
        }
        /// <summary>
        /// Initialised with the field declaration before any constructor body runs; the type given
        /// here tags this class's log lines.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODPermitDto));
    }
}
