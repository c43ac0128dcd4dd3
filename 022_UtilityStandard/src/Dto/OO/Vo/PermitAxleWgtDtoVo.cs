/*
 * Extends an axle weight DTO with a delete checkbox flag, an other-equipment-type flag and an axle
 * spacings string. All three are serialized as data members alongside whatever the base
 * contributes.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.OO.Vo
{
	/// <summary>
	/// Summary description for PermitAxleWgtDtoVo.
	/// </summary>
	[Serializable()]
	[DataContract]
	public class PermitAxleWgtDtoVo : McsPermitAxleWgtDto
	{
		private bool deleteChk;
		private bool otherEquipmentType_F = false;
		private string axleSpacings;

		public PermitAxleWgtDtoVo()
		{
		}
		/// <summary>
		/// Copies OtherEquipmentType_F, DeleteChk and AxleSpacings after the base copy.
		/// </summary>
		public PermitAxleWgtDtoVo(PermitAxleWgtDtoVo permitAxleWgtDtoVo) : base(permitAxleWgtDtoVo)
		{
		 
			this.otherEquipmentType_F = permitAxleWgtDtoVo.otherEquipmentType_F;
			// Sets the value through the DeleteChk property while the other two go straight to
			// fields; the property only stores the value, so the effect is the same.
			this.DeleteChk = permitAxleWgtDtoVo.deleteChk;
			this.axleSpacings = permitAxleWgtDtoVo.axleSpacings;
		}

		[DataMember]
		public bool OtherEquipmentType_F
		{
			get{return otherEquipmentType_F;}
			set{otherEquipmentType_F= value;}
		}
		[DataMember]
		public bool DeleteChk 
		{
			get {return deleteChk;}   
			set{deleteChk = value;}	
		}
		[DataMember]
		public string AxleSpacings
		{
			get { return axleSpacings; }
			set { axleSpacings = value; }
		}
	}
}
