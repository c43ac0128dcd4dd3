using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The mileage (distance) record of an error correction: the same columns as MileageDto, kept in the correction
    /// tables under the correction's key CorUid.
    /// </summary>
    [Serializable]
    public class CorrectionMileageDto : MileageDto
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

        /// <summary>The row image the transaction log keeps (MCS_IR_COR_MLG): COR_UID, the table's first column, then MileageDto's fields.</summary>
        public new string getString()
        {
            return new DtoEncryptDecrypt().stringEncryption(Convert.ToString(corUid)) + "##" + base.getString();
        }

        /// <summary>Reads the image getString wrote: COR_UID (the correction's rows are found by it on back-out), then MileageDto's fields.</summary>
        public new void setObject(string addString)
        {
            int end = addString.IndexOf("##");
            corUid = Convert.ToInt32(addString.Substring(0, end));
            base.setObject(addString.Substring(end + 2));
        }
    }
}
