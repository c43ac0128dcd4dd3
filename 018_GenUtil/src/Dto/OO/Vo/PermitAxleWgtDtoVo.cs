/*
 * Adds two flags and an axle spacing string to the axle weight DTO, as data contract members, with
 * a copy constructor.
 */
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// DataContractSerializer writes only members marked DataMember here, so a new property needs
    /// that attribute to be serialized.
    /// </summary>
    [DataContract]
    [Serializable]
    public class PermitAxleWgtDtoVo : McsPermitAxleWgtDto
    {
        private bool otherEquipmentType_F = false;
        private bool deleteChk = false;
        private string axleSpacings;

        public PermitAxleWgtDtoVo()
        {
            
        }
        /// <summary>
        /// Runs the base copy constructor first, then copies the three fields of this class.
        /// </summary>
        public PermitAxleWgtDtoVo(PermitAxleWgtDtoVo permitAxleWgtDtoVo)
            : base(permitAxleWgtDtoVo)
        {
            otherEquipmentType_F = permitAxleWgtDtoVo.otherEquipmentType_F;
            DeleteChk = permitAxleWgtDtoVo.deleteChk;
            axleSpacings = permitAxleWgtDtoVo.axleSpacings;
        }
        [DataMember]
        public bool OtherEquipmentType_F
        {
            get { return otherEquipmentType_F; }
            set { otherEquipmentType_F = value; }
        }
        [DataMember]
        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }

        [DataMember]
        public string AxleSpacings
        {
            get { return axleSpacings; }
            set { axleSpacings = value; }
        }
    }
}
