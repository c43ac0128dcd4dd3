/*
 * Holds a set of miscellaneous string values and one bool flag as plain fields behind pass-through
 * properties. No member parses, trims or validates anything.
 */
namespace Utility.Standard.Dto.UIC
{
    public class MnFrmMiscDto
    {
        /// <summary>
        /// Fields named with a leading underscore behave the same as the camelCase ones; the
        /// difference in naming has no effect on the properties.
        /// </summary>
        private string _MID;

        public string MID
        {
            get { return this._MID; }
            set { this._MID = value; }
        }

        private string _Bcde;

        public string Bcde
        {
            get { return this._Bcde; }
            set { this._Bcde = value; }
        }

        /// <summary>
        /// ExRSpC is the only bool here and defaults to false when it is never set.
        /// </summary>
        private bool exRSpC;

        public bool ExRSpC
        {
            get { return this.exRSpC; }
            set { this.exRSpC = value; }
        }

        private string facilNum;

        public string FacilNum
        {
            get { return this.facilNum; }
            set { this.facilNum = value; }
        }
        private string insSt;

        public string InsSt
        {
            get { return this.insSt; }
            set { this.insSt = value; }
        }
        private string _NCICMk;

        public string NCICMk
        {
            get { return this._NCICMk; }
            set { this._NCICMk = value; }
        }
        private string nTrans;

        public string NTrans
        {
            get { return this.nTrans; }
            set { this.nTrans = value; }
        }
        private string _NYMA;

        public string NYMA
        {
            get { return this._NYMA; }
            set { this._NYMA = value; }
        }
        private string _PML;

        public string PML
        {
            get { return this._PML; }
            set { this._PML = value; }
        }

        /// <summary>
        /// PtWt is a string, so any arithmetic on it needs a parse first, and a null value stays
        /// null.
        /// </summary>
        private string ptWt;

        public string PtWt
        {
            get { return this.ptWt; }
            set { this.ptWt = value; }
        }
        private string titleIns;

        public string TitleIns
        {
            get { return this.titleIns; }
            set { this.titleIns = value; }
        }
    }
}
