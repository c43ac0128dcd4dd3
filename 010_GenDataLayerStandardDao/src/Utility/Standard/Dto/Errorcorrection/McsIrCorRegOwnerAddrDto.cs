using System;
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The registrant owner address of an error correction (MCS_IR_COR_REG_OWNER_ADDR): the same
    /// columns as McsIrRegOwnerAddrDto, kept in the correction tables under the correction's key
    /// CorUid.
    /// </summary>
    [Serializable]
    public class McsIrCorRegOwnerAddrDto : McsIrRegOwnerAddrDto
    {
        private int corUid;

        public int CorUid
        {
            get { return corUid; }
            set { corUid = value; }
        }

        public int getCorUid()
        {
            return corUid;
        }

        public void setCorUid(int corUid)
        {
            this.corUid = corUid;
        }
    }
}
