/*
 * Holds client details as plain fields: Cid, RCliTyp, DOB and Gen as strings and five flags as
 * bools. No member converts or checks a value.
 */
namespace Utility.Standard.Dto.UIC
{
    public class MnFrmClientDto
    {
        private string cid;

        public string Cid
        {
            get { return this.cid; }
            set { this.cid = value; }
        }

        /// <summary>
        /// Bool flags default to false, so an unset flag reads the same as one set to false.
        /// </summary>
        private bool busInd;

        public bool BusInd
        {
            get { return this.busInd; }
            set { this.busInd = value; }
        }

        private string rCliTyp;

        public string RCliTyp
        {
            get { return this.rCliTyp; }
            set { this.rCliTyp = value; }
        }

        /// <summary>
        /// DOB is kept as a string, so its date format is whatever the caller supplies.
        /// </summary>
        private string dob;

        public string DOB
        {
            get { return this.dob; }
            set { this.dob = value; }
        }

        private string gen;

        public string Gen
        {
            get { return this.gen; }
            set { this.gen = value; }
        }

        /// <summary>
        /// The four flags from here on are independent of each other; nothing in the class ties one
        /// to another.
        /// </summary>
        private bool ptrAmSpC;

        public bool PtrAmSpC
        {
            get { return this.ptrAmSpC; }
            set { this.ptrAmSpC = value; }
        }
        private bool svSpSpC;

        public bool SvSpSpC
        {
            get { return this.svSpSpC; }
            set { this.svSpSpC = value; }
        }
        private bool mASpC;

        public bool MASpC
        {
            get { return this.mASpC; }
            set { this.mASpC = value; }
        }
        private bool mADOSpC;

        public bool MADOSpC
        {
            get { return this.mADOSpC; }
            set { this.mADOSpC = value; }
        }
    }
}
