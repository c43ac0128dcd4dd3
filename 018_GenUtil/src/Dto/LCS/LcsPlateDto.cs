/*
 * Describes one plate record, linking a plate string to the integer Rin and SysVin along with
 * permit, validation dates, status, and the previous permit and end date. Each property passes
 * straight through to its field. Dates and indicators such as NewPlateInd are kept as strings, so
 * their format is whatever the caller supplies.
 */
namespace GenUtil.Dto.LCS
{
    public class LcsPlateDto
    {
        #region Member Variables

        private string versionNum;

        private string plate;

        /// <summary>
        /// Rin and SysVin are ints and read 0 when unassigned, unlike the string fields, which read
        /// null.
        /// </summary>
        private int rin;

        private int sysVin;

        private string permit;

        private string valStartDate;

        private string valEndDate;

        private string valTag;

        private string rgwNum;

        private string status;

        private string newPlateInd;

        /// <summary>
        /// OldPermitNo and OldValEndDate are held apart from Permit and ValEndDate, so the former
        /// values stay available after the current ones are replaced.
        /// </summary>
        private string oldPermitNo;

        private string oldValEndDate;

        #endregion
        #region Member Variables Get and Set

        public string OldValEndDate
        {
            get { return oldValEndDate; }
            set { oldValEndDate = value; }
        }
        public string OldPermitNo
        {
            get { return oldPermitNo; }
            set { oldPermitNo = value; }
        }

        public string NewPlateInd
        {
            get { return newPlateInd; }
            set { newPlateInd = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string RgwNum
        {
            get { return rgwNum; }
            set { rgwNum = value; }
        }

        public string ValTag
        {
            get { return valTag; }
            set { valTag = value; }
        }

        public string ValEndDate
        {
            get { return valEndDate; }
            set { valEndDate = value; }
        }

        public string ValStartDate
        {
            get { return valStartDate; }
            set { valStartDate = value; }
        }

        public string Permit
        {
            get { return permit; }
            set { permit = value; }
        }

        public int SysVin
        {
            get { return sysVin; }
            set { sysVin = value; }
        }

        public int Rin
        {
            get { return rin; }
            set { rin = value; }
        }

        public string Plate
        {
            get { return plate; }
            set { plate = value; }
        }

        public string VersionNum
        {
            get { return versionNum; }
            set { versionNum = value; }
        }

        #endregion
    }
}
