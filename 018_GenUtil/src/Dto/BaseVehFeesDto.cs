using GenUtil.Util;
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto
{
    /// <summary>
    /// With DataContract, DataContractSerializer writes only members marked DataMember. Unmarked
    /// members are skipped: the logger, and any getter or setter method. DataContractSerializer
    /// also builds instances without running constructors or field initializers. A deserialized
    /// instance therefore has a null logger, and the fee fields get whatever the data holds, not
    /// their declared zeros.
    /// </summary>
    [DataContract]
    public class BaseVehFeesDto
    {
        /// <summary>
        /// Not marked DataMember, so it is never serialized. It is null on instances created by
        /// deserialization.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(BaseVehFeesDto));

        private int accountNbr;

        /// <summary>
        /// Year, month and fleet number are shorts here, while ActivityLogDto holds the same year
        /// and month as ints.
        /// </summary>
        private short fltExpCcYy;

        private short fltExpMm;

        private short fltNbr;

        /// <summary>
        /// The fee amounts start at an explicit 0. That matches the default for double, so a new
        /// instance and an unset instance both report zero fees.
        /// </summary>
        private double irpFee2ndM = 0;

        private string trailerFeeF;

        private double permitCreditFeeM = 0;

        private double tagCreditFeeM = 0;

        private double advaloremTaxM = 0;

        /// <summary>
        /// The DataMember attribute is on this field, not on the LastUpdTs property. The timestamp
        /// is therefore serialized under the member name "lastUpdTs", while the other members use
        /// their property names, such as "AccountNbr". Moving the attribute to the property would
        /// change the serialized name.
        /// </summary>
        [DataMember]
        private DateTime lastUpdTs;

        private string lastUpdUserId;

        /// <summary>
        /// A short like fltNbr. The largest supplement number this can carry is 32767.
        /// </summary>
        private short supNbr;

        /// <summary>
        /// baseM and baseExtraM have no initializer. Like every double field they default to 0 on a
        /// constructed instance.
        /// </summary>
        private double baseM;

        private double baseExtraM;

        /// <summary>
        /// An int, matching vehId in ActivityLogDto.
        /// </summary>
        private int vehId;

        /// <summary>
        /// 
        /// 
        /// @return the accountNbr
        /// 
        /// </summary>
        [DataMember]
        public int AccountNbr { get => accountNbr; set => accountNbr = value; }

        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        /// <summary>
        /// 
        /// 
        /// @param accountNbr
        /// the accountNbr to set
        /// 
        /// </summary>
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the fltExpCcYy
        /// 
        /// </summary>
        [DataMember]
        public short FltExpCcYy { get => fltExpCcYy; set => fltExpCcYy = value; }

        public short getFltExpCcYy()
        {
            return this.fltExpCcYy;
        }

        /// <summary>
        /// 
        /// 
        /// @param fltExpCcYy
        /// the fltExpCcYy to set
        /// 
        /// </summary>
        public void setFltExpCcYy(short value)
        {
            this.fltExpCcYy = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the fltExpMm
        /// 
        /// </summary>
        [DataMember]
        public short FltExpMm { get => fltExpMm; set => fltExpMm = value; }

        public short getFltExpMm()
        {
            return this.fltExpMm;
        }

        /// <summary>
        /// 
        /// 
        /// @param fltExpMm
        /// the fltExpMm to set
        /// 
        /// </summary>
        public void setFltExpMm(short value)
        {
            this.fltExpMm = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the fltNbr
        /// 
        /// </summary>
        [DataMember]
        public short FltNbr { get => fltNbr; set => fltNbr = value; }

        public short getFltNbr()
        {
            return this.fltNbr;
        }

        /// <summary>
        /// 
        /// 
        /// @param fltNbr
        /// the fltNbr to set
        /// 
        /// </summary>
        public void setFltNbr(short value)
        {
            this.fltNbr = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the irpFee2ndM
        /// 
        /// </summary>
        [DataMember]
        public double IrpFee2ndM { get => irpFee2ndM; set => irpFee2ndM = value; }

        public double getIrpFee2ndM()
        {
            return this.irpFee2ndM;
        }

        /// <summary>
        /// 
        /// 
        /// @param irpFee2ndM
        /// the irpFee2ndM to set
        /// 
        /// </summary>
        public void setIrpFee2ndM(double value)
        {
            this.irpFee2ndM = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the trailerFeeF
        /// 
        /// </summary>
        [DataMember]
        public string TrailerFeeF { get => trailerFeeF; set => trailerFeeF = value; }

        public string getTrailerFeeF()
        {
            return this.trailerFeeF;
        }

        /// <summary>
        /// 
        /// 
        /// @param trailerFeeF
        /// the trailerFeeF to set
        /// 
        /// </summary>
        public void setTrailerFeeF(string value)
        {
            this.trailerFeeF = value;
        }

        /// <summary>
        /// Gets permitCreditFeeM.
        /// 
        /// @return the permitCreditFeeM
        /// 
        /// </summary>
        [DataMember]
        public double PermitCreditFeeM { get => permitCreditFeeM; set => permitCreditFeeM = value; }

        public double getPermitCreditFeeM()
        {
            return permitCreditFeeM;
        }

        /// <summary>
        /// Sets the permitCreditFeeM.
        /// 
        /// @param permitCreditFeeM
        /// the permitCreditFeeM to set
        /// </summary>
        public void setPermitCreditFeeM(double permitCreditFee)
        {
            this.permitCreditFeeM = permitCreditFee;
        }

        /// <summary>
        /// Gets tagCreditFeeM.
        /// 
        /// @return the tagCreditFeeM
        /// 
        /// </summary>
        [DataMember]
        public double TagCreditFeeM { get => tagCreditFeeM; set => tagCreditFeeM = value; }

        public double getTagCreditFeeM()
        {
            return tagCreditFeeM;
        }

        /// <summary>
        /// Sets the tagCreditFeeM.
        /// 
        /// @param tagCreditFeeM
        /// the tagCreditFeeM to set
        /// </summary>
        public void setTagCreditFeeM(double tagCreditFee)
        {
            this.tagCreditFeeM = tagCreditFee;
        }

        /// <summary>
        /// Gets advaloremTaxM.
        /// 
        /// @return the advaloremTaxM
        /// 
        /// </summary>
        [DataMember]
        public double AdvaloremTaxM { get => advaloremTaxM; set => advaloremTaxM = value; }

        public double getAdvaloremTaxM()
        {
            return advaloremTaxM;
        }

        /// <summary>
        /// Sets the advaloremTaxM.
        /// 
        /// @param advaloremTaxM
        /// the advaloremTaxM to set
        /// </summary>
        public void setAdvaloremTaxM(double advaloremTax)
        {
            this.advaloremTaxM = advaloremTax;
        }

        /// <summary>
        /// 
        /// 
        /// @return the lastUpdTs
        /// 
        /// </summary>
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        /// <summary>
        /// 
        /// 
        /// @param lastUpdTs
        /// the lastUpdTs to set
        /// 
        /// </summary>
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the lastUpdUserId
        /// 
        /// </summary>
        [DataMember]
        public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }

        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }

        /// <summary>
        /// 
        /// 
        /// @param lastUpdUserId
        /// the lastUpdUserId to set
        /// 
        /// </summary>
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the supNbr
        /// 
        /// </summary>
        [DataMember]
        public short SupNbr { get => supNbr; set => supNbr = value; }

        public short getSupNbr()
        {
            return this.supNbr;
        }

        /// <summary>
        /// 
        /// 
        /// @param supNbr
        /// the supNbr to set
        /// 
        /// </summary>
        public void setSupNbr(short value)
        {
            this.supNbr = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the baseM
        /// 
        /// </summary>
        [DataMember]
        public double BaseM { get => baseM; set => baseM = value; }

        public double getBaseM()
        {
            return this.baseM;
        }

        /// <summary>
        /// 
        /// 
        /// @param baseM
        /// the baseM to set
        /// 
        /// </summary>
        public void setBaseM(double value)
        {
            this.baseM = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the baseExtraM
        /// 
        /// </summary>
        [DataMember]
        public double BaseExtraM { get => baseExtraM; set => baseExtraM = value; }

        public double getBaseExtraM()
        {
            return this.baseExtraM;
        }

        /// <summary>
        /// 
        /// 
        /// @param baseExtraM
        /// the baseExtraM to set
        /// 
        /// </summary>
        public void setBaseExtraM(double value)
        {
            this.baseExtraM = value;
        }

        /// <summary>
        /// 
        /// 
        /// @return the vehId
        /// 
        /// </summary>
        [DataMember]
        public int VehId { get => vehId; set => vehId = value; }

        public int getVehId()
        {
            return this.vehId;
        }

        /// <summary>
        /// 
        /// 
        /// @param vehId
        /// the vehId to set
        /// 
        /// </summary>
        public void setVehId(int value)
        {
            this.vehId = value;
        }
    }
}
