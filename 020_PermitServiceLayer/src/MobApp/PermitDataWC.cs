/*
 * Holds the summary values of one permit: the start and end dates, the load type, the overall
 * width, height and length, the total weight and the authorized-movement text. It has no logic,
 * validation or serialization of its own. Each property simply reads and writes its backing field.
 * Any value that is never set keeps the type's default: DateTime.MinValue, zero or null.
 */
using System;



namespace PermitServiceLayer.MobApp
{
    public class PermitDataWC
    {
        /// <summary>
        /// permitStartDate
        /// </summary>
        private DateTime permitStartDate;
        /// <summary>
        /// Nothing here checks that PermitEndDate falls on or after PermitStartDate. An unset date
        /// reads as DateTime.MinValue.
        /// </summary>
        public DateTime PermitStartDate
        { get { return permitStartDate; } set { permitStartDate = value; } }

        /// <summary>
        /// permitEndDate
        /// </summary>
        private DateTime permitEndDate;
        public DateTime PermitEndDate
        { get { return permitEndDate; } set { permitEndDate = value; } }

        /// <summary>
        /// loadType
        /// </summary>
        private string loadType;
        public String LoadType
        { get { return loadType; } set { loadType = value; } }

        /// <summary>
        /// overallWidth
        /// </summary>
        private Decimal overallWidth;
        public Decimal OverallWidth
        { get { return overallWidth; } set { overallWidth = value; } }

        /// <summary>
        /// overallHeight
        /// </summary>
        private Decimal overallHeight;
        public Decimal OverallHeight
        { get { return overallHeight; } set { overallHeight = value; } }

        /// <summary>
        /// overallLength
        /// </summary>
        private Decimal overallLength;
        public Decimal OverallLength
        { get { return overallLength; } set { overallLength = value; } }

        /// <summary>
        /// totalWeight
        /// </summary>
        private Double totalWeight;
        /// <summary>
        /// Total weight is a Double while the three overall dimensions are Decimal, so arithmetic
        /// that mixes them needs an explicit conversion.
        /// </summary>
        public Double TotalWeight
        { get { return totalWeight; } set { totalWeight = value; } }

        /// <summary>
        /// authMovmntOf
        /// </summary>
        private string authMovmntOf;
        public String AuthMovmntOf
        { get { return authMovmntOf; } set { authMovmntOf = value; } }
    }
}
