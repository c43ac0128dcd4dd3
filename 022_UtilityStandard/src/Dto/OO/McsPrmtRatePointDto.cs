/*
 * Describes one rate point: its uid and sequence number; decimal factors such as the control rate
 * point, impact factor, lane factors and operation cap; a direction and an evaluator; and audit
 * fields. Because the class is a DataContract, DataContractSerializer carries the properties
 * marked DataMember. Separately, getString and setObject give a text form of encrypted values
 * joined by "##" in alphabetical order of property name. equals compares two rate points by their
 * identifying and factor values and leaves the audit fields out.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// DataContractSerializer only serializes members marked DataMember. The private backing fields
    /// carry no attribute and are reached through the properties.
    /// </summary>
    [DataContract]
    public class McsPrmtRatePointDto
    {
        private decimal controlRatePoint;
        private string direction;
        private string evaluator;
        private decimal impactFactor;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private decimal oneLaneDf;
        private decimal operationCap;
        private int ratePointUid1;
        private int seqNbr;
        private decimal twoLaneDf;
        private string workstationId;

        public McsPrmtRatePointDto() { }

        /// <summary>
        /// Copies all thirteen fields from the source. A null source throws NullReferenceException.
        /// </summary>
        public McsPrmtRatePointDto(McsPrmtRatePointDto mcsPrmtRatePoint)
        {
            this.controlRatePoint = mcsPrmtRatePoint.ControlRatePoint;
            this.direction = mcsPrmtRatePoint.Direction;
            this.evaluator = mcsPrmtRatePoint.Evaluator;
            this.impactFactor = mcsPrmtRatePoint.ImpactFactor;
            this.lastUpdTs = mcsPrmtRatePoint.LastUpdTs;
            this.lastUpdUserid = mcsPrmtRatePoint.LastUpdUserid;
            this.officeId = mcsPrmtRatePoint.OfficeId;
            this.oneLaneDf = mcsPrmtRatePoint.OneLaneDf;
            this.operationCap = mcsPrmtRatePoint.OperationCap;
            this.ratePointUid1 = mcsPrmtRatePoint.RatePointUid1;
            this.seqNbr = mcsPrmtRatePoint.SeqNbr;
            this.twoLaneDf = mcsPrmtRatePoint.TwoLaneDf;
            this.workstationId = mcsPrmtRatePoint.WorkstationId;
        }

        /**<summary>ControlRatePoint</summary>*/
        [DataMember]
        public decimal ControlRatePoint
        {
            set { this.controlRatePoint = value; }
            get { return this.controlRatePoint; }
        }

        /**<summary>Direction</summary>*/
        [DataMember]
        public string Direction
        {
            set { this.direction = value; }
            get { return this.direction; }
        }

        /**<summary>Evaluator</summary>*/
        [DataMember]
        public string Evaluator
        {
            set { this.evaluator = value; }
            get { return this.evaluator; }
        }

        /**<summary>ImpactFactor</summary>*/
        [DataMember]
        public decimal ImpactFactor
        {
            set { this.impactFactor = value; }
            get { return this.impactFactor; }
        }

        /**<summary>LastUpdTs</summary>*/
        [DataMember]
        public DateTime LastUpdTs
        {
            set { this.lastUpdTs = value; }
            get { return this.lastUpdTs; }
        }

        /**<summary>LastUpdUserid</summary>*/
        [DataMember]
        public string LastUpdUserid
        {
            set { this.lastUpdUserid = value; }
            get { return this.lastUpdUserid; }
        }

        /**<summary>OfficeId</summary>*/
        [DataMember]
        public string OfficeId
        {
            set { this.officeId = value; }
            get { return this.officeId; }
        }

        /**<summary>OneLaneDf</summary>*/
        [DataMember]
        public decimal OneLaneDf
        {
            set { this.oneLaneDf = value; }
            get { return this.oneLaneDf; }
        }

        /**<summary>OperationCap</summary>*/
        [DataMember]
        public decimal OperationCap
        {
            set { this.operationCap = value; }
            get { return this.operationCap; }
        }

        /**<summary>RatePointUid1</summary>*/
        [DataMember]
        public int RatePointUid1
        {
            set { this.ratePointUid1 = value; }
            get { return this.ratePointUid1; }
        }

        /**<summary>SeqNbr</summary>*/
        [DataMember]
        public int SeqNbr
        {
            set { this.seqNbr = value; }
            get { return this.seqNbr; }
        }

        /**<summary>TwoLaneDf</summary>*/
        [DataMember]
        public decimal TwoLaneDf
        {
            set { this.twoLaneDf = value; }
            get { return this.twoLaneDf; }
        }

        /**<summary>WorkstationId</summary>*/
        [DataMember]
        public string WorkstationId
        {
            set { this.workstationId = value; }
            get { return this.workstationId; }
        }

        /// <summary>
        /// Decimals are written with Convert.ToString, which uses the current culture, so 1.5
        /// becomes 1,5 under a comma-decimal culture. setObject's Convert.ToDecimal also reads with
        /// the current culture, so both ends need the same culture. Null strings become empty
        /// fields, other strings are trimmed, and an unset LastUpdTs is written as an empty field.
        /// </summary>
        public string getString()
        {
            string clientString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            
            try
            {
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ControlRatePoint)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Direction == null ? "" : Direction.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Evaluator == null ? "" : Evaluator.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ImpactFactor)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(OneLaneDf)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(OperationCap)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RatePointUid1)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(SeqNbr)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(TwoLaneDf)) + "##";
                clientString += dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
            catch (Exception e)
            {
                // Exceptions from the helpers reach the caller with their type unchanged.
                throw e;
            }
            return clientString;
        }

        /// <summary>
        /// Decrypts tempString through stringDecryption and reads the returned entries by a running
        /// index, in the order getString writes them. Decimals go through Convert.ToDecimal,
        /// integers through Convert.ToInt32, the timestamp through StringUtil.ConvertToDateTime,
        /// and strings are stored as they come.
        /// </summary>
        public void setObject(string tempString)
        {
            int ct = 14;
            string[] strings = new string[ct];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                strings = dtoEncryptDecrypt.stringDecryption(tempString, ct);
                // A conversion failure such as FormatException stops the method with the earlier
                // properties already set, so the object can hold a mix of old and new values.
                ControlRatePoint = Convert.ToDecimal(strings[i++]);
                Direction = strings[i++];
                Evaluator = strings[i++];
                ImpactFactor = Convert.ToDecimal(strings[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(strings[i++]);
                LastUpdUserid = strings[i++];
                OfficeId = strings[i++];
                OneLaneDf = Convert.ToDecimal(strings[i++]);
                OperationCap = Convert.ToDecimal(strings[i++]);
                RatePointUid1 = Convert.ToInt32(strings[i++]);
                SeqNbr = Convert.ToInt32(strings[i++]);
                TwoLaneDf = Convert.ToDecimal(strings[i++]);
                WorkstationId = strings[i++];
			}
            catch (Exception e)
            {
                throw e;
            }
        }   
        
        /// <summary>
        /// Because the name is lower-case, equals does not override Object.Equals, so ==,
        /// Dictionary and HashSet still use reference equality and this method must be called by
        /// name. It returns false for null and for any other runtime type, subclasses included,
        /// because it checks GetType exactly.
        /// </summary>
        public virtual bool equals(object o)
        {
            bool equal = false;
            if (o != null && o.GetType() == typeof(McsPrmtRatePointDto))
            {
                McsPrmtRatePointDto other = (McsPrmtRatePointDto)o;
                // Compares the uid, the sequence number, the four decimal rate and lane factors,
                // ImpactFactor, Direction and Evaluator; the audit fields, OfficeId and
                // WorkstationId are ignored. Decimal == compares values, so 1.50 and 1.5 match.
                // Direction uses string == and is therefore case-sensitive. The other object's
                // Evaluator goes through StringUtil.trimToEmpty and is then compared with
                // StringUtil.equalsIgnoreCase.
                if (RatePointUid1 == other.RatePointUid1 &&
                    SeqNbr == other.SeqNbr && ControlRatePoint == other.ControlRatePoint &&
                    OperationCap == other.OperationCap && OneLaneDf == other.OneLaneDf &&
                    TwoLaneDf == other.TwoLaneDf && 
                    StringUtil.equalsIgnoreCase(Evaluator, StringUtil.trimToEmpty(other.Evaluator)) &&
                    Direction == other.Direction && ImpactFactor == other.ImpactFactor)
                {
                    equal = true;
                }
            }
            return equal;                    
        }
    }
}
