/*
 * Holds the weight and load figures of one axle and moves them between two forms. The first is
 * DataContract serialisation through the [DataMember] properties. The second is a "##"-joined text
 * record built by getString and read back by setObject. getString passes 28 values through
 * DtoEncryptDecrypt.stringEncryption in a fixed order, and setObject decrypts them with
 * stringDecryption and assigns them back by the same positions. The exceptional pavement and
 * bridge factors are the last two values, and setObject turns a blank piece there into 0, while
 * nine load and tire values start at -1 instead of 0.
 */
using System;
using System.Runtime.Serialization;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    [Serializable]
    [DataContract]
    public class McsPermitAxleWgtDto
    {
        /// <summary>
        /// Fields without an initial value start at 0, or null for strings, unlike the -1 group
        /// further down.
        /// </summary>
        private int axleNbr;
        private int axleUid;
        private string equipType;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;

        /// <summary>
        /// The decimal factors, weights and ratios start at 0. getString writes them with
        /// Convert.ToString and setObject parses them with Convert.ToDecimal, both under the
        /// current culture, so writer and reader need the same decimal separator.
        /// </summary>
        private decimal normalPvmntFact;
        private decimal normalBrdgFact;
        private decimal reducedPvmntFact;
        private decimal reducedBrdgFact;
        private decimal exceptionalPvmntFact;
        private decimal exceptionalBrdgFact;
        private decimal allPvmntWgt;
        private decimal allBrdgWgt;
        /// <summary>
        /// GroupIndicator is a short read back with Convert.ToInt16, so a value outside -32768 to
        /// 32767 fails on read.
        /// </summary>
        private short groupIndicator;
        private decimal groupAllowableWgt;
        /// <summary>
        /// The field is named NaxleGroupRatio, while the property that exposes it is
        /// NAxleGroupRatio.
        /// </summary>
        private decimal NaxleGroupRatio;
        private decimal rAxleGroupRatio;
        private decimal eAxleGroupRatio;

        /// <summary>
        /// These nine start at -1, so a new instance reports -1 for each until it is set, and
        /// getString writes "-1" for them. InterAxleSpacing is a decimal and the other eight are
        /// Int32.
        /// </summary>
        private System.Int32 exceptionalLoad = -1;
        private System.Decimal interAxleSpacing = -1;
        private System.Int32 mfgRating = -1;
        private System.Int32 nbrOfTires = -1;
        private System.Int32 normalLoad = -1;
        private System.Int32 reducedLoad = -1;
        private System.Int32 reqWgtPerAxle = -1;
        private System.Int32 tireRating = -1;
        private System.Int32 tireWidth = -1;

        public McsPermitAxleWgtDto()
        {
        }

        public McsPermitAxleWgtDto(McsPermitAxleWgtDto mcsPermitAxleWgt)
        {
            // Copies all 28 values, so a null source throws NullReferenceException here. Some
            // values are assigned to fields and some through properties, but every accessor stores
            // into its own field, so the result is the same either way.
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

            // Reads the source's private field directly, which C# allows inside the same class.
            normalPvmntFact = mcsPermitAxleWgt.normalPvmntFact;
            NormalBrdgFact = mcsPermitAxleWgt.NormalBrdgFact;
            ReducedPvmntFact = mcsPermitAxleWgt.ReducedPvmntFact;
            ReducedBrdgFact = mcsPermitAxleWgt.ReducedBrdgFact;
            exceptionalPvmntFact = mcsPermitAxleWgt.ExceptionalPvmntFact;
            exceptionalBrdgFact = mcsPermitAxleWgt.ExceptionalBrdgFact;
            AllBrdgWgt = mcsPermitAxleWgt.AllBrdgWgt;
            AllPvmntWgt = mcsPermitAxleWgt.AllPvmntWgt;
            GroupIndicator = mcsPermitAxleWgt.GroupIndicator;
            GroupAllowableWgt = mcsPermitAxleWgt.GroupAllowableWgt;
            NAxleGroupRatio = mcsPermitAxleWgt.NAxleGroupRatio;
            RAxleGroupRatio = mcsPermitAxleWgt.RAxleGroupRatio;
            EAxleGroupRatio = mcsPermitAxleWgt.EAxleGroupRatio;

        }


        /// <summary>
        /// With [DataMember] on the properties, DataContractSerializer reads and writes through
        /// these accessors. [Serializable] on the class separately lets field-based formatters
        /// handle the private fields.
        /// </summary>
        [DataMember]
        public int AxleNbr
        {
            get { return axleNbr; }
            set { axleNbr = value; }
        }

        [DataMember]
        public int AxleUid
        {
            get { return axleUid; }
            set { axleUid = value; }
        }

        [DataMember]
        public string EquipType
        {
            get { return equipType; }
            set { equipType = value; }
        }

        [DataMember]
        public int ExceptionalLoad
        {
            get { return exceptionalLoad; }
            set { exceptionalLoad = value; }
        }

        [DataMember]
        public decimal InterAxleSpacing
        {
            get { return interAxleSpacing; }
            set { interAxleSpacing = value; }
        }

        [DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        [DataMember]
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        [DataMember]
        public int MfgRating
        {
            get { return mfgRating; }
            set { mfgRating = value; }
        }

        [DataMember]
        public int NbrOfTires
        {
            get { return nbrOfTires; }
            set { nbrOfTires = value; }
        }

        [DataMember]
        public int NormalLoad
        {
            get { return normalLoad; }
            set { normalLoad = value; }
        }

        [DataMember]
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        [DataMember]
        public int ReducedLoad
        {
            get { return reducedLoad; }
            set { reducedLoad = value; }
        }

        [DataMember]
        public int ReqWgtPerAxle
        {
            get { return reqWgtPerAxle; }
            set { reqWgtPerAxle = value; }
        }

        [DataMember]
        public int TireRating
        {
            get { return tireRating; }
            set { tireRating = value; }
        }

        [DataMember]
        public int TireWidth
        {
            get { return tireWidth; }
            set { tireWidth = value; }
        }

        /// <summary>
        /// NormalPvmntFact through EAxleGroupRatio are plain accessors over the decimal fields,
        /// which start at zero.
        /// </summary>
        [DataMember]
        public decimal NormalPvmntFact
        {
            get { return normalPvmntFact; }
            set { normalPvmntFact = value; }
        }
        [DataMember]
        public decimal NormalBrdgFact
        {
            get { return normalBrdgFact; }
            set { normalBrdgFact = value; }
        }
        [DataMember]
        public decimal ReducedPvmntFact
        {
            get { return reducedPvmntFact; }
            set { reducedPvmntFact = value; }
        }
        [DataMember]
        public decimal ReducedBrdgFact
        {
            get { return reducedBrdgFact; }
            set { reducedBrdgFact = value; }
        }
        [DataMember]
        public decimal ExceptionalPvmntFact
        {
            get { return exceptionalPvmntFact; }
            set { exceptionalPvmntFact = value; }
        }
        [DataMember]
        public decimal ExceptionalBrdgFact
        {
            get { return exceptionalBrdgFact; }
            set { exceptionalBrdgFact = value; }
        }
        [DataMember]
        public decimal AllPvmntWgt
        {
            get { return allPvmntWgt; }
            set { allPvmntWgt = value; }
        }
        [DataMember]
        public decimal AllBrdgWgt
        {
            get { return allBrdgWgt; }
            set { allBrdgWgt = value; }
        }
        [DataMember]
        public short GroupIndicator
        {
            get { return groupIndicator; }
            set { groupIndicator = value; }
        }
        [DataMember]
        public decimal GroupAllowableWgt
        {
            get { return groupAllowableWgt; }
            set { groupAllowableWgt = value; }
        }
        [DataMember]
        public decimal NAxleGroupRatio
        {
            get { return NaxleGroupRatio; }
            set { NaxleGroupRatio = value; }
        }
        [DataMember]
        public decimal RAxleGroupRatio
        {
            get { return rAxleGroupRatio; }
            set { rAxleGroupRatio = value; }
        }
        [DataMember]
        public decimal EAxleGroupRatio
        {
            get { return eAxleGroupRatio; }
            set { eAxleGroupRatio = value; }
        }

        /// <summary>
        /// Serialises the 28 values for setObject. The accessors contain no logic, so reading
        /// properties gives the same values as reading the fields.
        /// </summary>
        public string getString()
        {
            // Each value is encrypted on its own and followed by "##". For example, AxleNbr 3 adds
            // the encryption of "3" and then "##".
            string sbuf = "";
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(AxleNbr)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(AxleUid)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(EquipType == null ? "" : EquipType.Trim()) + "##";
                // Values still at their -1 default are written as "-1", not as empty, and
                // setObject parses that text back to -1.
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(ExceptionalLoad)) + "##";
                // Decimals use Convert.ToString under the current culture, so 12.5 comes out as
                // "12,5" in a culture whose decimal separator is a comma.
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(InterAxleSpacing)) + "##";
                // An unset timestamp (DateTime.MinValue) is written as an empty string.
                sbuf = sbuf + dtoED.stringEncryption(this.LastUpdTs.Equals(DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(MfgRating)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(NbrOfTires)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(NormalLoad)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(ReducedLoad)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(ReqWgtPerAxle)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(TireRating)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(TireWidth)) + "##";
                // The decimal values from here on do not follow their declaration order. Positions
                // 16 to 28 must match setObject exactly.
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(NormalPvmntFact)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(NormalBrdgFact)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(ReducedPvmntFact)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(ReducedBrdgFact)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(AllPvmntWgt)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(AllBrdgWgt)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(GroupIndicator)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(GroupAllowableWgt)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(NAxleGroupRatio)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(RAxleGroupRatio)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(EAxleGroupRatio)) + "##";
                // The two exceptional factors come last, after the three group ratios, matching
                // the final two reads in setObject.
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(ExceptionalPvmntFact)) + "##";
                sbuf = sbuf + dtoED.stringEncryption(Convert.ToString(ExceptionalBrdgFact)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return sbuf;
        }

        /// <summary>
        /// Restores the values from a record made by getString. Nothing is reset first, so a
        /// failure partway through leaves a mix of old and new values.
        /// </summary>
        public void setObject(string tempString)
        {
            // Equal to the 28 values getString writes, and passed to stringDecryption with the
            // record.
            int size = 28;
            string[] dataFields = new string[size];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // The pieces are read from index 0 in the order getString wrote them.
                dataFields = dtoED.stringDecryption(tempString, size);
                // A piece that fails to convert throws, and the properties assigned before it keep
                // their new values.
                AxleNbr = Convert.ToInt32(dataFields[i++]);
                AxleUid = Convert.ToInt32(dataFields[i++]);
                EquipType = dataFields[i++];
                ExceptionalLoad = Convert.ToInt32(dataFields[i++]);
                InterAxleSpacing = Convert.ToDecimal(dataFields[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(dataFields[i++]);
                LastUpdUserid = dataFields[i++];
                MfgRating = Convert.ToInt32(dataFields[i++]);
                NbrOfTires = Convert.ToInt32(dataFields[i++]);
                NormalLoad = Convert.ToInt32(dataFields[i++]);
                OfficeId = dataFields[i++];
                ReducedLoad = Convert.ToInt32(dataFields[i++]);
                ReqWgtPerAxle = Convert.ToInt32(dataFields[i++]);
                TireRating = Convert.ToInt32(dataFields[i++]);
                TireWidth = Convert.ToInt32(dataFields[i++]);
                NormalPvmntFact = Convert.ToDecimal(dataFields[i++]);
                NormalBrdgFact = Convert.ToDecimal(dataFields[i++]);
                ReducedPvmntFact = Convert.ToDecimal(dataFields[i++]);
                ReducedBrdgFact = Convert.ToDecimal(dataFields[i++]);
                AllPvmntWgt = Convert.ToDecimal(dataFields[i++]);
                AllBrdgWgt = Convert.ToDecimal(dataFields[i++]);
                GroupIndicator = Convert.ToInt16(dataFields[i++]);
                GroupAllowableWgt = Convert.ToDecimal(dataFields[i++]);
                NAxleGroupRatio = Convert.ToDecimal(dataFields[i++]);
                RAxleGroupRatio = Convert.ToDecimal(dataFields[i++]);
                EAxleGroupRatio = Convert.ToDecimal(dataFields[i++]);
                // Unlike the other decimals, the last two pieces are checked before parsing. When
                // StringUtil.isNotBlank rejects the trimmed piece, the factor is set to 0, and
                // otherwise it is parsed with Convert.ToDecimal, which would throw FormatException
                // on empty text.
                String ef1 = dataFields[i++];
                if (StringUtil.isNotBlank(ef1.Trim()))
                {
                    ExceptionalPvmntFact = Convert.ToDecimal(ef1);
                }
                else
                {
                    ExceptionalPvmntFact = 0M;
                }
                // The exceptional bridge factor, the last value in the record, follows the same
                // rule: blank becomes 0 and anything else is parsed.
                String ef2 = dataFields[i++];
                if (StringUtil.isNotBlank(ef2.Trim()))
                {
                    ExceptionalBrdgFact = Convert.ToDecimal(ef2);
                }
                else
                {
                    ExceptionalBrdgFact = 0M;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
