/*
 * Holds one weigh location record as plain auto-properties: an id, office name, physical address,
 * decimal LATITUDE and LONGITUDE, and create and last-update timestamps with their user ids.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdWeighLocationDto
    {

        public string WLOC_ID { get; set; }

        public string OFFICE_NAME { get; set; }

        public string PHYSICAL_ADD { get; set; }

        public decimal LATITUDE { get; set; }

        public decimal LONGITUDE { get; set; }

        public DateTime CREATE_TS { get; set; }

        public string CREATE_USERID { get; set; }

        public DateTime LAST_UPD_TS { get; set; }

        public string LAST_UPD_USERID { get; set; }

    }
}
