/*
 * Extends McsIrClrCustDto with one extra int, Uid1. Its copy constructor lets the base copy every
 * inherited value, then copies Uid1.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.IRP
{
	[DataContract]
	[Serializable]
	public class McsIrClrCustHistDto : McsIrClrCustDto
	{
		public McsIrClrCustHistDto()
		{
			;
		}

		public McsIrClrCustHistDto(McsIrClrCustHistDto mcsIrClrCustHist): base(mcsIrClrCustHist)
		{
            uid1 = mcsIrClrCustHist.Uid1;
		}

		private int uid1;

		public int Uid1
		{
			get
			{
				return this.uid1;
			}
			set
			{
				this.uid1 = value;
			}
		}

	}
}
