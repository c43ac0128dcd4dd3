/*
 * Holds a set of string values, among them SDte, BatchNum and TransDateTime, as plain fields
 * behind pass-through properties; nothing here parses or checks them.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    public class MnFrmVehRegSur
    {
        private AppLogger logger = new AppLogger(typeof(MnFrmVehRegSur));
        private string sDisp;

        public string SDisp
        {
            get { return this.sDisp; }
            set { this.sDisp = value; }
        }

        /// <summary>
        /// SDte is text, so only whoever fills it decides its date format.
        /// </summary>
        private string sDte;

        public string SDte
        {
            get { return this.sDte; }
            set { this.sDte = value; }
        }

        /// <summary>
        /// The five fields named with an underscore behave like the others; only the naming
        /// differs.
        /// </summary>
        private string _SLAI;

        public string SLAI
        {
            get { return this._SLAI; }
            set { this._SLAI = value; }
        }

        private string _SLBI;

        public string SLBI
        {
            get { return this._SLBI; }
            set { this._SLBI = value; }
        }
        private string _SLCI;

        public string SLCI
        {
            get { return this._SLCI; }
            set { this._SLCI = value; }
        }
        private string _SPM1;

        public string SPM1
        {
            get { return this._SPM1; }
            set { this._SPM1 = value; }
        }
        private string _SPM2;

        public string SPM2
        {
            get { return this._SPM2; }
            set { this._SPM2 = value; }
        }
        private string batchNum;

        public string BatchNum
        {
            get { return this.batchNum; }
            set { this.batchNum = value; }
        }
        /// <summary>
        /// TransDateTime is a string, not a DateTime, so comparing records needs a parse that
        /// handles null or empty values.
        /// </summary>
        private string transDateTime;

        public string TransDateTime
        {
            get { return this.transDateTime; }
            set { this.transDateTime = value; }
        }
    }
}
