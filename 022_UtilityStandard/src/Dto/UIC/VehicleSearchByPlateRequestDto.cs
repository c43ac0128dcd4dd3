/*
 * Holds a plate number and a request timestamp for one search.
 */
using System;

namespace Utility.Standard.Dto.UIC
{
    public class VehicleSearchByPlateRequestDto
    {
        public string PLATE_NBR { set; get; }

        public DateTime REQUEST_TIMESTAMP { set; get; }
    }
}
