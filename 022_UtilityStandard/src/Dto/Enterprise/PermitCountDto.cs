/*
 * Pairs a permit type text with a count as two plain auto-properties.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Utility.Standard.Dto.Enterprise
{
    public class PermitCountDto
    {
        public String PermitType { get; set; }

        public int PermitCount { get; set; }
    }
}
