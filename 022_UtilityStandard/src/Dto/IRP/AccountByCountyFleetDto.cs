/*
 * Carries one fleet row of an account, with its address, contact and county. Each value is an
 * auto-property with a matching set method that assigns it directly with no check, so callers can
 * fill it either way. Nothing here converts or validates anything: unset dates stay
 * DateTime.MinValue, numbers stay 0 and strings stay null.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// A fleet of an account with its address and county, for the accounts-by-county report.
    /// </summary>
    [Serializable]
    public class AccountByCountyFleetDto
    {
        public string CustomeName { get; set; }

        public int AccountNbr { get; set; }

        /// <summary>
        /// FlNbr and FleetNbr are separate properties, and setting one leaves the other unchanged.
        /// </summary>
        public short FlNbr { get; set; }

        /// <summary>
        /// FlEffDate and FltEffDate are likewise independent DateTime values, each
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime FlEffDate { get; set; }

        public short FlExpDay { get; set; }

        /// <summary>
        /// The Fl expiry parts (FlExpDay, FlExpMm, FlExpYy) are held apart from the Flt expiry
        /// parts (FltExpDay, FltExpMonth, FltExpYear), and no code here keeps them in step.
        /// </summary>
        public short FlExpMm { get; set; }

        public short FlExpYy { get; set; }

        public string LastUpdUserId { get; set; }

        public DateTime LastUpdTs { get; set; }

        public short FleetNbr { get; set; }

        public short FltExpYear { get; set; }

        public short FltExpMonth { get; set; }

        /// <summary>
        /// CountyCode is a string, so a code with leading zeros keeps them.
        /// </summary>
        public string CountyCode { get; set; }

        public string Dba { get; set; }

        public short FltExpDay { get; set; }

        /// <summary>
        /// LastAuditDate stays DateTime.MinValue when it is never assigned.
        /// </summary>
        public DateTime LastAuditDate { get; set; }

        public string LineOne { get; set; }

        public string LineTwo { get; set; }

        public string RegistrationName { get; set; }

        /// <summary>
        /// TinNbr and UsdotNbr are ints, so an unset number reads as 0 rather than null.
        /// </summary>
        public int TinNbr { get; set; }

        public int UsdotNbr { get; set; }

        /// <summary>
        /// PhNbr and Extension are separate strings; the phone number and its extension are not
        /// joined here.
        /// </summary>
        public string PhNbr { get; set; }

        public string ContactPerson { get; set; }

        public DateTime FltEffDate { get; set; }

        public DateTime FirstOperationDate { get; set; }

        public string DbaAcronym { get; set; }

        public DateTime FltStEffDate { get; set; }

        /// <summary>
        /// FltStatus and FltStEffDate are independent, so setting the status does not touch its
        /// effective date.
        /// </summary>
        public string FltStatus { get; set; }

        public string Juris { get; set; }

        public string CityDesc { get; set; }

        public string Zip { get; set; }

        public string Extension { get; set; }

        public string CarrierType { get; set; }

        /// <summary>
        /// Each set method below writes only its own property.
        /// </summary>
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

        /// <summary>
        /// Sets CustomeName, the property spelled that way above.
        /// </summary>
        public void setCustomeName(string value)
        {
            CustomeName = value;
        }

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
        /// Writes FlEffDate only; FltEffDate needs setFltEffDate.
        /// </summary>
        public void setFlEffDate(DateTime value)
        {
            FlEffDate = value;
        }

        public void setFlExpDay(short value)
        {
            FlExpDay = value;
        }

        public void setFlExpMm(short value)
        {
            FlExpMm = value;
        }

        public void setFlExpYy(short value)
        {
            FlExpYy = value;
        }

        public void setFlNbr(short value)
        {
            FlNbr = value;
        }

        /// <summary>
        /// Writes FleetNbr only; FlNbr has its own setFlNbr.
        /// </summary>
        public void setFleetNbr(short value)
        {
            FleetNbr = value;
        }

        public void setFltEffDate(DateTime value)
        {
            FltEffDate = value;
        }

        public void setFltExpDay(short value)
        {
            FltExpDay = value;
        }

        /// <summary>
        /// FltExpMonth is set here, while FlExpMm is set by setFlExpMm.
        /// </summary>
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

        public void setJuris(string value)
        {
            Juris = value;
        }

        public void setLastAuditDate(DateTime value)
        {
            LastAuditDate = value;
        }

        /// <summary>
        /// LastUpdTs and LastUpdUserId are assigned separately, and nothing here sets one when the
        /// other changes.
        /// </summary>
        public void setLastUpdTs(DateTime value)
        {
            LastUpdTs = value;
        }

        public void setLastUpdUserId(string value)
        {
            LastUpdUserId = value;
        }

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

        public void setUsdotNbr(int value)
        {
            UsdotNbr = value;
        }

        public void setZip(string value)
        {
            Zip = value;
        }
    }
}
