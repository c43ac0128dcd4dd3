/*
 * Holds one axle's weight and tire data for a permit and turns it into, or rebuilds it from, a
 * single delimited text record. getString encrypts the text of each of 28 values with
 * DtoEncryptDecrypt and joins them with "##" in a fixed order. setObject passes such a record to
 * DtoEncryptDecrypt.stringDecryption and parses the returned fields back into the properties in
 * that same order. Both methods must keep the same field order and count, so adding a property
 * means appending it to both and raising countFields in setObject. The copy constructor and the
 * data contract attributes are the other ways an instance is duplicated or transferred.
 */
using System;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.OO
    {
    /// <summary>
    /// DataContract serializers work through the DataMember properties, while Serializable lets
    /// formatters that honour it copy the private fields; neither path uses the encryption or the
    /// "##" format of getString and setObject.
    /// </summary>
    [DataContract]
    [Serializable]
    public class McsPermitAxleWgtDto
        {
        #region properties

        private int axleNbr;

        [DataMember]
        public int AxleNbr
            {
            get => axleNbr;
            set => axleNbr = value;
            }

        private int axleUid;

        [DataMember]
        public int AxleUid
            {
            get => axleUid;
            set => axleUid = value;
            }

        private string equipType;

        [DataMember]
        public string EquipType
            {
            get => equipType;
            set => equipType = value;
            }

        /// <summary>
        /// Starts at -1 instead of 0, so an instance from the parameterless constructor reports -1
        /// until a value is set; the same -1 start applies to InterAxleSpacing, MfgRating,
        /// NbrOfTires, NormalLoad, ReducedLoad, ReqWgtPerAxle, TireRating and TireWidth.
        /// </summary>
        private int exceptionalLoad = -1;

        [DataMember]
        public int ExceptionalLoad
            {
            get => exceptionalLoad;
            set => exceptionalLoad = value;
            }

        private decimal interAxleSpacing = -1;

        [DataMember]
        public decimal InterAxleSpacing
            {
            get => interAxleSpacing;
            set => interAxleSpacing = value;
            }

        /// <summary>
        /// While left at DateTime.MinValue, getString treats it as no timestamp and writes an empty
        /// field for it.
        /// </summary>
        private DateTime lastUpdTs;

        [DataMember]
        public DateTime LastUpdTs
            {
            get => lastUpdTs;
            set => lastUpdTs = value;
            }

        private string lastUpdUserid;

        [DataMember]
        public string LastUpdUserid
            {
            get => lastUpdUserid;
            set => lastUpdUserid = value;
            }

        private int mfgRating = -1;

        [DataMember]
        public int MfgRating
            {
            get => mfgRating;
            set => mfgRating = value;
            }

        private int nbrOfTires = -1;

        [DataMember]
        public int NbrOfTires
            {
            get => nbrOfTires;
            set => nbrOfTires = value;
            }

        private int normalLoad = -1;

        [DataMember]
        public int NormalLoad
            {
            get => normalLoad;
            set => normalLoad = value;
            }

        private string officeId;

        [DataMember]
        public string OfficeId
            {
            get => officeId;
            set => officeId = value;
            }

        private int reducedLoad = -1;

        [DataMember]
        public int ReducedLoad
            {
            get => reducedLoad;
            set => reducedLoad = value;
            }

        private int reqWgtPerAxle = -1;

        [DataMember]
        public int ReqWgtPerAxle
            {
            get => reqWgtPerAxle;
            set => reqWgtPerAxle = value;
            }

        private int tireRating = -1;

        [DataMember]
        public int TireRating
            {
            get => tireRating;
            set => tireRating = value;
            }

        private int tireWidth = -1;

        [DataMember]
        public int TireWidth
            {
            get => tireWidth;
            set => tireWidth = value;
            }

        /// <summary>
        /// This and the other factor, weight and ratio decimals start at 0 rather than -1, so in
        /// the record an unset value looks the same as a real zero.
        /// </summary>
        private decimal normalPvmntFact;

        [DataMember]
        public decimal NormalPvmntFact
            {
            get => normalPvmntFact;
            set => normalPvmntFact = value;
            }

        private decimal normalBrdgFact;

        [DataMember]
        public decimal NormalBrdgFact
            {
            get => normalBrdgFact;
            set => normalBrdgFact = value;
            }

        private decimal reducedPvmntFact;

        [DataMember]
        public decimal ReducedPvmntFact
            {
            get => reducedPvmntFact;
            set => reducedPvmntFact = value;
            }

        private decimal reducedBrdgFact;

        [DataMember]
        public decimal ReducedBrdgFact
            {
            get => reducedBrdgFact;
            set => reducedBrdgFact = value;
            }

        private decimal exceptionalPvmntFact;

        [DataMember]
        public decimal ExceptionalPvmntFact
            {
            get => exceptionalPvmntFact;
            set => exceptionalPvmntFact = value;
            }

        private decimal exceptionalBrdgFact;

        [DataMember]
        public decimal ExceptionalBrdgFact
            {
            get => exceptionalBrdgFact;
            set => exceptionalBrdgFact = value;
            }

        private decimal allPvmntWgt;

        [DataMember]
        public decimal AllPvmntWgt
            {
            get => allPvmntWgt;
            set => allPvmntWgt = value;
            }

        private decimal allBrdgWgt;

        [DataMember]
        public decimal AllBrdgWgt
            {
            get => allBrdgWgt;
            set => allBrdgWgt = value;
            }

        /// <summary>
        /// Declared short, so setObject parses it with Convert.ToInt16 rather than ToInt32.
        /// </summary>
        private short groupIndicator;

        [DataMember]
        public short GroupIndicator
            {
            get => groupIndicator;
            set => groupIndicator = value;
            }

        private decimal groupAllowableWgt;

        [DataMember]
        public decimal GroupAllowableWgt
            {
            get => groupAllowableWgt;
            set => groupAllowableWgt = value;
            }

        private decimal nAxleGroupRatio;

        [DataMember]
        public decimal NAxleGroupRatio
            {
            get => nAxleGroupRatio;
            set => nAxleGroupRatio = value;
            }

        private decimal rAxleGroupRatio;

        [DataMember]
        public decimal RAxleGroupRatio
            {
            get => rAxleGroupRatio;
            set => rAxleGroupRatio = value;
            }

        private decimal eAxleGroupRatio;

        [DataMember]
        public decimal EAxleGroupRatio
            {
            get => eAxleGroupRatio;
            set => eAxleGroupRatio = value;
            }

        #endregion

        public McsPermitAxleWgtDto()
            {
            }

        /// <summary>
        /// Copies every field from an existing instance; strings are shared references, which
        /// string immutability makes harmless. A null argument throws NullReferenceException on the
        /// first read, and any new field must be added here or copies will leave it at its default.
        /// </summary>
        public McsPermitAxleWgtDto( McsPermitAxleWgtDto mcsPermitAxleWgt )
            {
            axleNbr = mcsPermitAxleWgt.AxleNbr;
            axleUid = mcsPermitAxleWgt.AxleUid;
            equipType = mcsPermitAxleWgt.EquipType;
            exceptionalLoad = mcsPermitAxleWgt.ExceptionalLoad;
            interAxleSpacing = mcsPermitAxleWgt.InterAxleSpacing;
            lastUpdTs = mcsPermitAxleWgt.LastUpdTs;
            lastUpdUserid = mcsPermitAxleWgt.LastUpdUserid;
            mfgRating = mcsPermitAxleWgt.MfgRating;
            nbrOfTires = mcsPermitAxleWgt.NbrOfTires;
            normalLoad = mcsPermitAxleWgt.NormalLoad;
            officeId = mcsPermitAxleWgt.OfficeId;
            reducedLoad = mcsPermitAxleWgt.ReducedLoad;
            reqWgtPerAxle = mcsPermitAxleWgt.ReqWgtPerAxle;
            tireRating = mcsPermitAxleWgt.TireRating;
            tireWidth = mcsPermitAxleWgt.TireWidth;
            normalPvmntFact = mcsPermitAxleWgt.normalPvmntFact;
            normalBrdgFact = mcsPermitAxleWgt.NormalBrdgFact;
            reducedPvmntFact = mcsPermitAxleWgt.ReducedPvmntFact;
            reducedBrdgFact = mcsPermitAxleWgt.ReducedBrdgFact;
            exceptionalPvmntFact = mcsPermitAxleWgt.ExceptionalPvmntFact;
            exceptionalBrdgFact = mcsPermitAxleWgt.ExceptionalBrdgFact;
            // From here the properties are assigned instead of the fields; their setters only
            // store the value, so the result is the same.
            AllBrdgWgt = mcsPermitAxleWgt.AllBrdgWgt;
            AllPvmntWgt = mcsPermitAxleWgt.AllPvmntWgt;
            GroupIndicator = mcsPermitAxleWgt.GroupIndicator;
            GroupAllowableWgt = mcsPermitAxleWgt.GroupAllowableWgt;
            NAxleGroupRatio = mcsPermitAxleWgt.NAxleGroupRatio;
            RAxleGroupRatio = mcsPermitAxleWgt.RAxleGroupRatio;
            EAxleGroupRatio = mcsPermitAxleWgt.EAxleGroupRatio;
            }

        /// <summary>
        /// Builds the record by encrypting each value's text on its own and appending "##" after
        /// every value, the last included, so the result ends with the separator. For example,
        /// AxleNbr 3 and AxleUid 41 start the record as
        /// stringEncryption("3")##stringEncryption("41")##. Numbers are formatted with
        /// Convert.ToString under the current culture, so the side that runs setObject must use a
        /// culture with the same decimal separator.
        /// </summary>
        public String getString()
            {
            String tempString = "";
            DtoEncryptDecrypt encDcrpt = new DtoEncryptDecrypt();

            try
                {
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( AxleNbr ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( AxleUid ) ) + "##";
                // A null string is written as an empty value and any other string is trimmed, so
                // leading and trailing spaces do not survive a round trip; OfficeId and
                // LastUpdUserid follow the same rule.
                tempString = tempString + encDcrpt.stringEncryption( EquipType == null ? "" : EquipType.Trim() ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ExceptionalLoad ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( InterAxleSpacing ) ) + "##";
                // Any timestamp other than MinValue goes through StringUtil.DateTimeToString, and
                // setObject reads it back with StringUtil.ConvertToDateTime, so those two helpers
                // must agree on the format.
                tempString = tempString + encDcrpt.stringEncryption( LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString( LastUpdTs ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( LastUpdUserid == null ? "" : LastUpdUserid.Trim() ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( MfgRating ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NbrOfTires ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NormalLoad ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( OfficeId == null ? "" : OfficeId.Trim() ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ReducedLoad ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ReqWgtPerAxle ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( TireRating ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( TireWidth ) ) + "##";
                // From here the order no longer follows the declarations: the Normal and Reduced
                // factors come first, then the weights, group values and ratios, and the two
                // Exceptional factors are held back to the end.
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NormalPvmntFact ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NormalBrdgFact ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ReducedPvmntFact ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ReducedBrdgFact ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( AllPvmntWgt ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( AllBrdgWgt ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( GroupIndicator ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( GroupAllowableWgt ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( NAxleGroupRatio ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( RAxleGroupRatio ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( EAxleGroupRatio ) ) + "##";
                // These two values close the record; setObject reads them as the 27th and 28th
                // fields and is lenient about blanks for them alone.
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ExceptionalPvmntFact ) ) + "##";
                tempString = tempString + encDcrpt.stringEncryption( Convert.ToString( ExceptionalBrdgFact ) ) + "##";
                }
            catch ( Exception ex )
                {
                // Any exception from encryption or formatting reaches the caller, so a partly
                // built string is never returned.
                throw ex;
                }

            return tempString;
            }

        /// <summary>
        /// Fills this instance from a record made by getString. stringDecryption is asked for 28
        /// fields, and each one is converted in write order by advancing i. A slot added or moved
        /// on one side only shifts every later field, which then lands in the wrong property or
        /// fails to parse. Int fields use Convert.ToInt32, so an empty or non-numeric entry in an
        /// int slot throws FormatException.
        /// </summary>
        public void setObject( String tempString )
            {
            int countFields = 28;
            String[] field = new String[countFields];
            DtoEncryptDecrypt encDcrpt = new DtoEncryptDecrypt();

            try
                {
                int i = 0;
                field = encDcrpt.stringDecryption( tempString, countFields );
                AxleNbr = Convert.ToInt32( field[i++] );
                AxleUid = Convert.ToInt32( field[i++] );
                // String fields are stored exactly as decrypted, with no trimming and no mapping
                // of an empty value back to null.
                EquipType = field[i++];
                ExceptionalLoad = Convert.ToInt32( field[i++] );
                InterAxleSpacing = Convert.ToDecimal( field[i++] );
                // This slot is empty when the written timestamp was DateTime.MinValue; how an
                // empty slot converts is decided by StringUtil.ConvertToDateTime.
                LastUpdTs = StringUtil.ConvertToDateTime( field[i++] );
                LastUpdUserid = field[i++];
                MfgRating = Convert.ToInt32( field[i++] );
                NbrOfTires = Convert.ToInt32( field[i++] );
                NormalLoad = Convert.ToInt32( field[i++] );
                OfficeId = field[i++];
                ReducedLoad = Convert.ToInt32( field[i++] );
                ReqWgtPerAxle = Convert.ToInt32( field[i++] );
                TireRating = Convert.ToInt32( field[i++] );
                TireWidth = Convert.ToInt32( field[i++] );
                NormalPvmntFact = Convert.ToDecimal( field[i++] );
                NormalBrdgFact = Convert.ToDecimal( field[i++] );
                ReducedPvmntFact = Convert.ToDecimal( field[i++] );
                ReducedBrdgFact = Convert.ToDecimal( field[i++] );
                AllPvmntWgt = Convert.ToDecimal( field[i++] );
                AllBrdgWgt = Convert.ToDecimal( field[i++] );
                // A value such as 40000 is larger than short.MaxValue (32767), so Convert.ToInt16
                // throws OverflowException.
                GroupIndicator = Convert.ToInt16( field[i++] );
                GroupAllowableWgt = Convert.ToDecimal( field[i++] );
                NAxleGroupRatio = Convert.ToDecimal( field[i++] );
                RAxleGroupRatio = Convert.ToDecimal( field[i++] );
                EAxleGroupRatio = Convert.ToDecimal( field[i++] );

                // Unlike the earlier numeric fields, the last two are checked for blank text
                // first. A record whose final entries are empty or whitespace still loads, with
                // these factors set to zero instead of throwing.
                String exceptionalPvmntFact = field[i++];

                // Trim runs before the blank test, so an entry of only spaces counts as blank and
                // yields 0.
                if ( StringUtil.isNotBlank( exceptionalPvmntFact.Trim() ) )
                    {
                    ExceptionalPvmntFact = Convert.ToDecimal( exceptionalPvmntFact );
                    }
                else
                    {
                    ExceptionalPvmntFact = System.Decimal.Zero;
                    }

                // The same blank-to-zero rule is applied to the last of the 28 positions.
                String exceptionalBrdgFact = field[i++];

                if ( StringUtil.isNotBlank( exceptionalBrdgFact.Trim() ) )
                    {
                    ExceptionalBrdgFact = Convert.ToDecimal( exceptionalBrdgFact );
                    }
                else
                    {
                    ExceptionalBrdgFact = System.Decimal.Zero;
                    }
                }
            catch ( Exception ex )
                {
                // Parsing or decryption exceptions propagate. Properties assigned before the
                // failing field keep their new values, so a failed call can leave the instance
                // half updated.
                throw ex;
                }
            }
        }
    }
