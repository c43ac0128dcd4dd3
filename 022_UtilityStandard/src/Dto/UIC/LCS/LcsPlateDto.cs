/*
 * Holds one plate record as a plain bag of values. Each property reads and writes its own private
 * field with no checks, conversion or link to any other member. The string fields start as null
 * and the two int fields start as 0. So an unset value cannot be told apart from one a caller set
 * to null or 0.
 */
namespace Utility.Standard.Dto.UIC.LCS
{
    public class LcsPlateDto
    {
        private string versionNum;

        public string VersionNum
        {
            get { return versionNum; }
            set { versionNum = value; }
        }
        private string plate;

        public string Plate
        {
            get { return plate; }
            set { plate = value; }
        }
        private int rin;

        public int Rin
        {
            get { return rin; }
            set { rin = value; }
        }
        private int sysVin;

        public int SysVin
        {
            get { return sysVin; }
            set { sysVin = value; }
        }
        private string permit;

        public string Permit
        {
            get { return permit; }
            set { permit = value; }
        }
        /// <summary>
        /// ValStartDate and ValEndDate are kept as raw strings, and nothing here parses or compares
        /// them. Any format check, or a rule that the start comes before the end, has to be applied
        /// by the caller.
        /// </summary>
        private string valStartDate;

        public string ValStartDate
        {
            get { return valStartDate; }
            set { valStartDate = value; }
        }
        private string valEndDate;

        public string ValEndDate
        {
            get { return valEndDate; }
            set { valEndDate = value; }
        }
        private string valTag;

        public string ValTag
        {
            get { return valTag; }
            set { valTag = value; }
        }
        private string rgwNum;

        public string RgwNum
        {
            get { return rgwNum; }
            set { rgwNum = value; }
        }
        private string status;

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        private string newPlateInd;

        public string NewPlateInd
        {
            get { return newPlateInd; }
            set { newPlateInd = value; }
        }

        /// <summary>
        /// OldPermitNo and OldValEndDate are stored apart from Permit and ValEndDate. Setting the
        /// current values never copies the previous ones into these fields, so callers must fill
        /// both pairs themselves.
        /// </summary>
        private string oldPermitNo;

        public string OldPermitNo
        {
            get { return oldPermitNo; }
            set { oldPermitNo = value; }
        }

        private string oldValEndDate;

        public string OldValEndDate
        {
            get { return oldValEndDate; }
            set { oldValEndDate = value; }
        }

    }
}
