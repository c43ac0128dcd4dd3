using System;
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The supplement fee record of an error correction: the same columns as SuppFeeDto, kept in the correction
    /// tables under the correction's key CorUid.
    /// </summary>
    [Serializable]
    public class CorrectionSupplementFeeDto : SuppFeeDto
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

        /// <summary>COR_UID under the name the correction DAO uses.</summary>
        public int getUid()
        {
            return corUid;
        }

        public void setUid(int value)
        {
            corUid = value;
        }
    }
}
