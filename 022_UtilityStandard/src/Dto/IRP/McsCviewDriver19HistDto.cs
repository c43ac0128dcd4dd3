/*
 * Extends McsCviewDriver19Dto with one more timestamp, HistTs, and adds a copy constructor for the
 * derived type. HistTs is not among the pieces that the inherited getString and setObject write
 * and read, so it does not survive that string round trip.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class McsCviewDriver19HistDto : McsCviewDriver19Dto
    {
        /// <summary>
        /// Starts at MinValue, like the base DTO's timestamps.
        /// </summary>
        private DateTime histTs = DateTime.MinValue;

        public McsCviewDriver19HistDto()
        {
        }

        /// <summary>
        /// The base parameterless constructor runs first. Because the base fields are private,
        /// values are copied through the public properties, including HistTs and Uid1. A null
        /// argument throws NullReferenceException at the first read.
        /// </summary>
        public McsCviewDriver19HistDto(McsCviewDriver19HistDto mcsCviewDriver19Hist)
        {

            this.AddrTypeMailCd = mcsCviewDriver19Hist.AddrTypeMailCd;
            this.AddrTypePhyCd = mcsCviewDriver19Hist.AddrTypePhyCd;
            this.CarrierIdNumber = mcsCviewDriver19Hist.CarrierIdNumber;
            this.CreateTs = mcsCviewDriver19Hist.CreateTs;
            // HistTs sits among the inherited values, but its place in this list has no effect
            // because each assignment is independent.
            this.HistTs = mcsCviewDriver19Hist.HistTs;
            this.IftaAccountNumber = mcsCviewDriver19Hist.IftaAccountNumber;
            this.IftaBaseCountry = mcsCviewDriver19Hist.IftaBaseCountry;
            this.IftaBaseState = mcsCviewDriver19Hist.IftaBaseState;
            this.IftaExpireDt = mcsCviewDriver19Hist.IftaExpireDt;
            this.IftaIssueDt = mcsCviewDriver19Hist.IftaIssueDt;
            this.IftaLicenseNumber = mcsCviewDriver19Hist.IftaLicenseNumber;
            this.IftaName = mcsCviewDriver19Hist.IftaName;
            this.IftaStatusCode = mcsCviewDriver19Hist.IftaStatusCode;
            this.IftaStatusDate = mcsCviewDriver19Hist.IftaStatusDate;
            this.IftaUpdateDate = mcsCviewDriver19Hist.IftaUpdateDate;
            this.MailCity = mcsCviewDriver19Hist.MailCity;
            this.MailCountry = mcsCviewDriver19Hist.MailCountry;
            this.MailCounty = mcsCviewDriver19Hist.MailCounty;
            this.MailState = mcsCviewDriver19Hist.MailState;
            this.MailStreetLine1 = mcsCviewDriver19Hist.MailStreetLine1;
            this.MailStreetLine2 = mcsCviewDriver19Hist.MailStreetLine2;
            this.MailZipCode = mcsCviewDriver19Hist.MailZipCode;
            this.NameType = mcsCviewDriver19Hist.NameType;
            this.PhyCity = mcsCviewDriver19Hist.PhyCity;
            this.PhyCountry = mcsCviewDriver19Hist.PhyCountry;
            this.PhyCounty = mcsCviewDriver19Hist.PhyCounty;
            this.PhyState = mcsCviewDriver19Hist.PhyState;
            this.PhyStreetLine1 = mcsCviewDriver19Hist.PhyStreetLine1;
            this.PhyStreetLine2 = mcsCviewDriver19Hist.PhyStreetLine2;
            this.PhyZipCode = mcsCviewDriver19Hist.PhyZipCode;
            this.SendingState = mcsCviewDriver19Hist.SendingState;
            this.Uid1 = mcsCviewDriver19Hist.Uid1;
            this.XmlGenTs = mcsCviewDriver19Hist.XmlGenTs;

        }

        public DateTime HistTs
        {
            get { return histTs; }
            set { histTs = value; }
        }

    }
}
