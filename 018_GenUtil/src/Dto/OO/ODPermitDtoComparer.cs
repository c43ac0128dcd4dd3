/*
 * Compares ODPermitDto values on one property named by filterexp, for use by hash-based
 * collections and set operations; any other filterexp value falls back to the objects' own Equals
 * and GetHashCode.
 */
using System;
using System.Collections.Generic;

namespace GenUtil.Dto.OO {
	public class ODPermitDtoComparer : EqualityComparer<ODPermitDto> {
		/// <summary>
		/// Matched case-sensitively; it must not change while a collection holds items, since
		/// Equals and GetHashCode must follow the same branch.
		/// </summary>
		public string filterexp = string.Empty;

		public override bool Equals(ODPermitDto x, ODPermitDto y) {
			if ( filterexp == "PermitCD" ) {
				return x.PermitCD.Equals(y.PermitCD);
			}
			if ( filterexp == "PermitCCYY" ) {
				return x.PermitCCYY.Equals(y.PermitCCYY);
			}
			if ( filterexp == "ApplicationNbr" ) {
				return x.ApplicationNbr.Equals(y.ApplicationNbr);
			}
			return x.Equals(y);
		}

		/// <summary>
		/// Hashes the same property that Equals compares, so items it treats as equal hash alike.
		/// </summary>
		public override int GetHashCode(ODPermitDto obj) {
			if ( filterexp == "PermitCD" ) {
				return obj.PermitCD.GetHashCode();
			}
			if ( filterexp == "PermitCCYY" ) {
				return obj.PermitCCYY.GetHashCode();
			}
			if ( filterexp == "ApplicationNbr" ) {
				return obj.ApplicationNbr.GetHashCode();
			}
			return obj.GetHashCode();
		}
	}
}
