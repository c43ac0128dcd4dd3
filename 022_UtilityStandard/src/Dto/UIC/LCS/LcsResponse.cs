/*
 * Response stamps: a provider timestamp string plus two pairs, SscNbr with SscDate and PMI with
 * PMIDate, each pairing a string with a DateTime.
 */
using System;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class LcsResponse
    {
        /// <summary>
        /// The provider timestamp is kept as raw text, unlike the DateTime fields, so it is never
        /// parsed or validated here.
        /// </summary>
        private string serviceProviderTimestamp;
        private string sscNbr;
        /// <summary>
        /// Unset dates read DateTime.MinValue because DateTime is not nullable.
        /// </summary>
        private DateTime sscDate;
        private string pmi;
        private DateTime pmiDate;

        public string ServiceProviderTimestamp
        {
            get { return serviceProviderTimestamp; }
            set { serviceProviderTimestamp = value; }
        }
        public string SscNbr
        {
            get { return sscNbr; }
            set { sscNbr = value; }
        }
        public DateTime SscDate
        {
            get { return sscDate; }
            set { sscDate = value; }
        }
        public string PMI
        {
            get { return pmi; }
            set { pmi = value; }
        }
        public DateTime PMIDate
        {
            get { return pmiDate; }
            set { pmiDate = value; }
        }
    }
}
