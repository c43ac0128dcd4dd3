using System;
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The weight group record of an error correction: the same columns as WeightGroupDto, kept in the correction
    /// tables under the correction's key CorUid.
    /// </summary>
    [Serializable]
    public class CorrectionWeightGroupDto : WeightGroupDto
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
