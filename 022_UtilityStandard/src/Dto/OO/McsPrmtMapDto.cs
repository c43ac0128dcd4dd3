/*
 * Holds one permit map record, including the map file content, and provides an equals method that
 * decides whether two records describe the same map. Identifiers, name, type, status and
 * jurisdiction are compared exactly, file name and description without regard to case, and then
 * the content type and file content are compared.
 */
namespace Utility.Standard.Dto.OO
{
    using System;
    using System.Collections;
    using Utility.Standard.Util;

    public class McsPrmtMapDto
    {
        public int MapUid1 { get; set; }

        public int SeqNbr { get; set; }

        public string BaseJur { get; set; }

        public string StatInd { get; set; }

        public string MapType { get; set; }

        public string MapName { get; set; }

        public string FileName { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Stored as object; equals compares this value structurally, element by element for arrays.
        /// </summary>
        public object MapFileContent { get; set; }

        public object ContentType { get; set; }

        public int? GisSegmentId { get; set; }

        public string WorkStationId { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }

        public string SupportUserId { get; set; }

        public string OfficeId { get; set; }

        /// <summary>
        /// Starts from false, becomes true only when all the key fields match, and the later
        /// content checks can only turn it back to false. Only an object whose runtime type is
        /// exactly McsPrmtMapDto can match, so null and subclass instances give false. The other
        /// record's FileName and Description go through StringUtil.trimToEmpty before the
        /// case-insensitive comparison, while this instance's values are passed as they are.
        /// </summary>
        public bool equals(Object o)
        {
            bool flag = false;
            if (o != null && o.GetType() == typeof(McsPrmtMapDto))
            {
                if (o != null)
                {
                    McsPrmtMapDto tester = (McsPrmtMapDto)o;
                    if (this.MapUid1 == tester.MapUid1
                        && this.SeqNbr == tester.SeqNbr
                        && this.MapName == tester.MapName
                        && StringUtil.equalsIgnoreCase(this.FileName, StringUtil.trimToEmpty(tester.FileName))
                        && StringUtil.equalsIgnoreCase(this.Description, StringUtil.trimToEmpty(tester.Description))
                        && this.StatInd == tester.StatInd
                        && this.MapType == tester.MapType
                        && this.BaseJur == tester.BaseJur
                        )
                    {
                        flag = true;
                    }
                    // Both content checks run only when the other record has a ContentType; when
                    // it is null, neither ContentType nor MapFileContent is compared.
                    if (tester.ContentType != null)
                    {
                        // Values are compared with Equals, so equal content held in separate
                        // instances counts as the same.
                        if (!object.Equals(this.ContentType, tester.ContentType))
                        {
                            flag = false;
                        }
                    }
                    if (tester.ContentType != null)
                    {
                        // Two null contents count as equal under StructuralEqualityComparer, so
                        // they leave the flag as it is.
                        if (!StructuralComparisons.StructuralEqualityComparer.Equals(this.MapFileContent, tester.MapFileContent))
                        {
                            flag = false;
                        }
                    }
                }
            }
            return flag;
        }
    }
}
