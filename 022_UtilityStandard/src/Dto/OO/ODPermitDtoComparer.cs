/*
 * Compares ODPermitDto values on one field chosen by filterexp, so a HashSet or Distinct treats
 * two permits as equal when that field matches. Any other filterexp value falls back to the DTO's
 * own Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;




namespace Utility.Standard.Dto.OO {
    public class ODPermitDtoComparer : EqualityComparer<ODPermitDto>
    {
        /// <summary>
        /// Matched case-sensitively against three exact names. Both methods read it on every call,
        /// so set it before use and leave it unchanged while a collection built with this comparer
        /// is in use.
        /// </summary>
        public string filterexp = string.Empty;

        public override bool Equals(ODPermitDto x, ODPermitDto y)
        {
            if (filterexp=="PermitCD")
            {
                return x.PermitCD.Equals(y.PermitCD);
            }
            else if (filterexp == "PermitCCYY")
            {
                return x.PermitCCYY.Equals(y.PermitCCYY);
            }
            else if (filterexp == "ApplicationNbr")
            {
                return x.ApplicationNbr.Equals(y.ApplicationNbr);
            }
            else
            {
                return x.Equals(y);
            }


        }

        /// <summary>
        /// Each branch hashes the same field that Equals compares, so items that are equal always
        /// get the same hash.
        /// </summary>
        public override int GetHashCode(ODPermitDto obj)
        {
            if (filterexp == "PermitCD")
            {
                return obj.PermitCD.GetHashCode();
            }
            else if (filterexp == "PermitCCYY")
            {
                return obj.PermitCCYY.GetHashCode();
            }
            else if (filterexp == "ApplicationNbr")
            {
                return obj.ApplicationNbr.GetHashCode();
            }
            else
            {
                return obj.GetHashCode();
            }
        }
    }

}
