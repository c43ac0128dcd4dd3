/*
 * Holds nine string values as plain get/set properties, each backed by its own private field with
 * no checks, conversion or side effects, so callers can fill and read them in any order.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    public class MnFrmFleetDto
    {
        /// <summary>
        /// Each instance builds its own AppLogger tied to this type when it is constructed; none of
        /// the property accessors write to it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MnFrmFleetDto));

        private string mSt;
        public string MSt
        {
            get { return mSt; }
            set { mSt = value; }
        }

        private string mStr;
        public string MStr
        {
            get { return mStr; }
            set { mStr = value; }
        }

        private string resCo;
        public string ResCo
        {
            get { return resCo; }
            set { resCo = value; }
        }

        private string mCty;
        public string MCty
        {
            get { return mCty; }
            set { mCty = value; }
        }

        private string mZip;
        public string MZip
        {
            get { return mZip; }
            set { mZip = value; }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string nameC;
        public string NameC
        {
            get { return nameC; }
            set { nameC = value; }
        }

        /// <summary>
        /// ExpDte and ValDte are kept as raw strings, so any format rules fall to the code that
        /// sets or reads them, and null or empty values pass through unchanged.
        /// </summary>
        private string expDte;
        public string ExpDte
        {
            get { return expDte; }
            set { expDte = value; }
        }

        private string valDte;
        public string ValDte
        {
            get { return valDte; }
            set { valDte = value; }
        }
    }
}
