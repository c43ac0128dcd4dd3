/*
 * Holds one carrier fleet row for the PrePass extract as public properties, plus Java-style set
 * methods that each just assign one property and a single get method. Several values appear twice
 * under different names, such as JUR and Juris, ZIP and Zip, DBA and Dba, and Line1 and LineOne.
 * The set methods for these pairs write only Juris, Zip, Dba, LineOne and LineTwo, so code filling
 * the object through setters and code reading the other spelling see different values. Nothing
 * links any pair.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// A carrier fleet with its distance and vehicle counts, for the PrePass extract.
    /// </summary>
    [Serializable]
    public class CarrierPrepassDto
    {
        public int AccountNbr { get; set; }

        public short FleetNbr { get; set; }

        public short FltExpMM { get; set; }

        public int TinNbr { get; set; }

        public int UsdotNbr { get; set; }

        public string Line2 { get; set; }

        public string DBA { get; set; }

        public string Line1 { get; set; }

        public string CityDesc { get; set; }

        public string County { get; set; }

        public string JUR { get; set; }

        public string ZIP { get; set; }

        public string FleetStatus { get; set; }

        /// <summary>
        /// Miles1 and Count1 are long, while Miles2, Count2, Miles3 and Count3 are strings, so only
        /// the first pair holds numeric values; the rest are text and are not parsed here.
        /// </summary>
        public long Miles1 { get; set; }

        public long Count1 { get; set; }

        public string FleetType { get; set; }

        public string CmvFleetType { get; set; }

        public string Miles2 { get; set; }

        public string Count2 { get; set; }

        public string Miles3 { get; set; }

        public string Count3 { get; set; }

        /// <summary>
        /// FltExpYear, FltExpMonth and FltExpDay have setters, while FltExpMM above has none and is
        /// not written by setFltExpMonth.
        /// </summary>
        public short FltExpYear { get; set; }

        public string CustomeName { get; set; }

        public short FlNbr { get; set; }

        public DateTime FlEffDate { get; set; }

        public short FlExpDay { get; set; }

        public short FlExpMm { get; set; }

        public short FlExpYy { get; set; }

        public string LastUpdUserId { get; set; }

        public DateTime LastUpdTs { get; set; }

        public short FltExpMonth { get; set; }

        public string CountyCode { get; set; }

        public string Dba { get; set; }

        public short FltExpDay { get; set; }

        public DateTime LastAuditDate { get; set; }

        public string LineOne { get; set; }

        public string LineTwo { get; set; }

        public string RegistrationName { get; set; }

        public string PhNbr { get; set; }

        public string ContactPerson { get; set; }

        public DateTime FltEffDate { get; set; }

        public DateTime FirstOperationDate { get; set; }

        public string DbaAcronym { get; set; }

        public DateTime FltStEffDate { get; set; }

        public string FltStatus { get; set; }

        public string Juris { get; set; }

        public string Zip { get; set; }

        public string Extension { get; set; }

        public string CarrierType { get; set; }

        public string CarrierStatus { get; set; }

        public string AccountStatus { get; set; }

        /// <summary>
        /// Writes FleetStatus; FltStatus is a separate property, set only through setFltStatus or
        /// its own setter, and neither updates the other.
        /// </summary>
        public void setfleetStatus(string value)
        {
            FleetStatus = value;
        }

        public void setcarrierStatus(string value)
        {
            CarrierStatus = value;
        }

        public void setaccountStatus(string value)
        {
            AccountStatus = value;
        }

        /// <summary>
        /// The only get method on the class; every other value is read through its property.
        /// </summary>
        public short getFltExpYear()
        {
            return FltExpYear;
        }

        public void setAccountNbr(int value)
        {
            AccountNbr = value;
        }

        public void setCarrierType(string value)
        {
            CarrierType = value;
        }

        public void setCityDesc(string value)
        {
            CityDesc = value;
        }

        public void setContactPerson(string value)
        {
            ContactPerson = value;
        }

        public void setCountyCode(string value)
        {
            CountyCode = value;
        }

        public void setCustomeName(string value)
        {
            CustomeName = value;
        }

        /// <summary>
        /// Sets Dba only; DBA keeps whatever was assigned to it directly.
        /// </summary>
        public void setDba(string value)
        {
            Dba = value;
        }

        public void setDbaAcronym(string value)
        {
            DbaAcronym = value;
        }

        public void setExtension(string value)
        {
            Extension = value;
        }

        public void setFirstOperationDate(DateTime value)
        {
            FirstOperationDate = value;
        }

        /// <summary>
        /// FlEffDate and FltEffDate are two distinct dates, and this method writes only the first.
        /// </summary>
        public void setFlEffDate(DateTime value)
        {
            FlEffDate = value;
        }

        public void setFlExpDay(short value)
        {
            FlExpDay = value;
        }

        /// <summary>
        /// FlExpMm is distinct from FltExpMM and FltExpMonth; each is set only through its own
        /// member.
        /// </summary>
        public void setFlExpMm(short value)
        {
            FlExpMm = value;
        }

        public void setFlExpYy(short value)
        {
            FlExpYy = value;
        }

        /// <summary>
        /// FlNbr and FleetNbr are separate properties with separate setters.
        /// </summary>
        public void setFlNbr(short value)
        {
            FlNbr = value;
        }

        public void setFleetNbr(short value)
        {
            FleetNbr = value;
        }

        public void setFltEffDate(DateTime value)
        {
            FltEffDate = value;
        }

        /// <summary>
        /// Day, month and year of the fleet expiry are stored as three shorts, with no check that
        /// together they form a real date.
        /// </summary>
        public void setFltExpDay(short value)
        {
            FltExpDay = value;
        }

        public void setFltExpMonth(short value)
        {
            FltExpMonth = value;
        }

        public void setFltExpYear(short value)
        {
            FltExpYear = value;
        }

        public void setFltStEffDate(DateTime value)
        {
            FltStEffDate = value;
        }

        public void setFltStatus(string value)
        {
            FltStatus = value;
        }

        /// <summary>
        /// Sets Juris only; JUR is untouched.
        /// </summary>
        public void setJuris(string value)
        {
            Juris = value;
        }

        public void setLastAuditDate(DateTime value)
        {
            LastAuditDate = value;
        }

        public void setLastUpdTs(DateTime value)
        {
            LastUpdTs = value;
        }

        public void setLastUpdUserId(string value)
        {
            LastUpdUserId = value;
        }

        /// <summary>
        /// Sets LineOne only; Line1 is a separate property.
        /// </summary>
        public void setLineOne(string value)
        {
            LineOne = value;
        }

        public void setLineTwo(string value)
        {
            LineTwo = value;
        }

        public void setPhNbr(string value)
        {
            PhNbr = value;
        }

        public void setRegistrationName(string value)
        {
            RegistrationName = value;
        }

        public void setTinNbr(int value)
        {
            TinNbr = value;
        }

        /// <summary>
        /// TIN and USDOT numbers are ints, so any leading zeros are not kept.
        /// </summary>
        public void setUsdotNbr(int value)
        {
            UsdotNbr = value;
        }

        /// <summary>
        /// Sets Zip only; ZIP is a separate property.
        /// </summary>
        public void setZip(string value)
        {
            Zip = value;
        }
    }
}
