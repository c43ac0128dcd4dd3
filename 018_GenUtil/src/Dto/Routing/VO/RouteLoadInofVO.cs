/*
 * Carries the load and permit details sent with a route request: overall height and width, the
 * requested total weight, the load type, and the account, permit code, year, month, supplement and
 * application numbers, plus a free comment. Each value is a DataContract member with a plain get
 * and set, so the class does no conversion or validation.
 */
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.Routing.VO
{
    [Serializable()]
	[DataContractAttribute()]
    public class RouteLoadInofVO
    {

		private decimal overallHeight;
		private decimal overallWidth;
		private decimal totalWeightRqsted;
		private string loadType;
		private int accountNbr;
		private string permitcode;
		/// <summary>
		/// permityear, suppNbr and permitMm are short, so the PermitYear, SuppNbr and PermitMm
		/// properties hold only -32768 to 32767.
		/// </summary>
		private short permityear;
		private int supseqnbr;
		private short suppNbr;
		private int applicationNbr;
		private short permitMm;
		private String comment;

        [DataMemberAttribute]
        public decimal OverallHeight
		{
			get { return overallHeight;}
			set { overallHeight = value;}
		}
        [DataMemberAttribute]
        public decimal OverallWidth
		{
			get { return overallWidth;}
			set { overallWidth = value;}
		}
        /// <summary>
        /// Unset decimals stay at 0, so a missing requested weight cannot be told apart from a
        /// weight of zero.
        /// </summary>
        [DataMemberAttribute]
        public decimal TotalWeightRqsted
		{
			get { return totalWeightRqsted;}
			set { totalWeightRqsted = value;}
		}
        [DataMemberAttribute]
        public string LoadType
		{
			get { return loadType;}
			set { loadType = value;}
		}
        [DataMemberAttribute]
        public int AccountNbr
		{
			get { return accountNbr;}
			set { accountNbr = value;}
		}
        [DataMemberAttribute]
        public string PermitCode
		{
            get { return permitcode; }
			set { permitcode = value;}
		}
        [DataMemberAttribute]
        public Int16 PermitYear
		{
			get { return permityear;}
			set { permityear = value;}
		}
        /// <summary>
        /// Serialized as SupplimentSeqNbr, spelled as it stands, and stored in supseqnbr; renaming
        /// the property changes the contract name.
        /// </summary>
        [DataMemberAttribute]
        public int SupplimentSeqNbr
		{
			get { return supseqnbr;}
			set { supseqnbr = value;}
		}
        [DataMemberAttribute]
        public Int16 SuppNbr
		{
			get { return suppNbr;}
			set { suppNbr = value;}
		}
        [DataMemberAttribute]
        public int ApplicationNbr
		{
			get { return applicationNbr;}
			set { applicationNbr = value;}
		}
        [DataMemberAttribute]
        public Int16 PermitMm
		{
			get { return permitMm;}
			set { permitMm = value;}
		}
        /// <summary>
        /// comment is declared as String, which is the same type as string.
        /// </summary>
        [DataMemberAttribute]
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }



    }
}
