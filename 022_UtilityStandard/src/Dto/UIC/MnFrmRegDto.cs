/*
 * Holds registration values as plain properties over private fields and is marked Serializable.
 * Several properties carry DataMember, but the first four (OVehCl_VehCl, NVehCl, OVehPNum_VehPNum
 * and NVehPNum) do not. Property names with suffixes such as _VehCl or _FName still read and write
 * their plain backing fields unchanged.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    [Serializable]
    public class MnFrmRegDto
    {
        private AppLogger logger = new AppLogger(typeof(Dto.IRP.RegistrantDto));
        private string oVehCl;

        /// <summary>
        /// The property name differs from its field oVehCl, so callers and any mapping must use
        /// OVehCl_VehCl as written.
        /// </summary>
        public string OVehCl_VehCl
        {
            get { return this.oVehCl; }
            set { this.oVehCl = value; }
        }

        private string nVehCl;

        public string NVehCl
        {
            get { return this.nVehCl; }
            set { this.nVehCl = value; }
        }

        private string oVehPNum;

        public string OVehPNum_VehPNum
        {
            get { return this.oVehPNum; }
            set { this.oVehPNum = value; }
        }
        private string nVehPNum;

        public string NVehPNum
        {
            get { return this.nVehPNum; }
            set { this.nVehPNum = value; }
        }
        private string oName;
        /// <summary>
        /// DataMember on this property and the later ones marks them for data contract
        /// serialization; the four properties above have no such attribute.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string OName_FName
        {
            get { return this.oName; }
            set { this.oName = value; }
        }
        private string oNameC;
        [System.Runtime.Serialization.DataMember]
        public string ONameC_LName
        {
            get { return this.oNameC; }
            set { this.oNameC = value; }
        }
        /// <summary>
        /// The fields docNum and docTyp are declared further down; C# allows a property to use a
        /// field that is declared after it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string DocNum
        {
            get { return this.docNum; }
            set { this.docNum = value; }
        }
        [System.Runtime.Serialization.DataMember]
        public string DocTyp
        {
            get { return this.docTyp; }
            set { this.docTyp = value; }
        }
        private string docNum;

        private string docTyp;
        /// <summary>
        /// This attribute belongs to ExRSpC on the next line, not to the docTyp field just above
        /// it; the same field-then-attribute pattern repeats for each pair below.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool ExRSpC
        {
            get { return this.exRSpC; }
            set { this.exRSpC = value; }
        }

        /// <summary>
        /// exRSpC, nFSpC and owtSpC are bools that default to false.
        /// </summary>
        private bool exRSpC;
        [System.Runtime.Serialization.DataMember]
        public bool NFSpC
        {
            get { return this.nFSpC; }
            set { this.nFSpC = value; }
        }
        private bool nFSpC;
        [System.Runtime.Serialization.DataMember]
        public bool OwtSpC
        {
            get { return this.owtSpC; }
            set { this.owtSpC = value; }
        }
        private bool owtSpC;
        [System.Runtime.Serialization.DataMember]
        public string InsCo
        {
            get { return this.insCo; }
            set { this.insCo = value; }
        }
        private string insCo;
        [System.Runtime.Serialization.DataMember]
        public string POwner
        {
            get { return this.pOwner; }
            set { this.pOwner = value; }
        }
        private string pOwner;
        [System.Runtime.Serialization.DataMember]
        public string NTrans
        {
            get { return this.nTrans; }
            set { this.nTrans = value; }
        }
        private string nTrans;
        [System.Runtime.Serialization.DataMember]
        public string NYMA
        {
            get { return this.nyma; }
            set { this.nyma = value; }
        }
        private string nyma;
    }
}
