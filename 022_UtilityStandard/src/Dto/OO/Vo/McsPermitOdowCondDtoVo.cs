/*
 * Extends an ODOW condition DTO with reduced and exceptional flags, their string counterparts, R
 * and E weight types and an order number, plus a bool view of the base CondApplyF string. The
 * copying constructor runs the base copy first, then copies the four flag values. It resets both
 * weight types to "N" and leaves OrderNbr null instead of copying them.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for McsPermitOdowCondDtoVo.
	/// </summary>

{
    [Serializable()]
	public class McsPermitOdowCondDtoVo : McsPermitOdowCondDto
	{
		private bool condApplyReducedF;

		private string _sysCondApplyReducedF;

		private bool condApplyExceptionalF;
		private string _sysCondApplyExceptionalF;

        private string weightTypeR;
        private string weightTypeE;
        private string orderNbr;


        public McsPermitOdowCondDtoVo (McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo) : base(mcsPermitOdowCondDtoVo)
        {
		
            this.condApplyReducedF = mcsPermitOdowCondDtoVo.CondApplyReducedF;
            this.condApplyExceptionalF = mcsPermitOdowCondDtoVo.CondApplyExceptionalF;
           
           
            this.SysCondApplyReducedF = mcsPermitOdowCondDtoVo.SysCondApplyReducedF ;
            this.SysCondApplyExceptionalF = mcsPermitOdowCondDtoVo.SysCondApplyExceptionalF ;

            // The copy always starts with "N" for both weight types, whatever the source held.
            this.WeightTypeR = "N";
            this.WeightTypeE = "N";
          
            
        }
        public McsPermitOdowCondDtoVo()
		{
		}

        #region mgmt properties

        /// <summary>
        /// Reads true only when CondApplyF is exactly "Y"; null, "N", "y" or any other text give
        /// false. Writing true stores "Y" and false stores "N".
        /// </summary>
        public bool CondApplyFVO
        {
            get
            {
                if ((CondApplyF != null) && (CondApplyF.Equals("Y")))
                    return true;
                else
                    return false;
            }
            set
            {
                CondApplyF = ((value == true) ? "Y" : "N");
            }
        }

        #endregion
       
        #region public Properties

        public bool CondApplyReducedF
        {
            get { return this.condApplyReducedF; }
            set { this.condApplyReducedF = value; }
        }

		public string SysCondApplyReducedF
		{
			get { return this._sysCondApplyReducedF; }
			set { this._sysCondApplyReducedF = value; }
		}
		

		public bool CondApplyExceptionalF
		{
			get { return this.condApplyExceptionalF; }
			set { this.condApplyExceptionalF = value; }
		}
        public string SysCondApplyExceptionalF
        {
            get { return this._sysCondApplyExceptionalF; }
            set { this._sysCondApplyExceptionalF = value; }
        }

        public string WeightTypeR
        {
            // A null field reads as "N", so setting null cannot be told apart from setting "N"
            // when read back.
            get { return (this.weightTypeR == null?"N":this.weightTypeR); }
            set { this.weightTypeR = value; }
        }

        public string WeightTypeE
        {
            get { return (this.weightTypeE == null ? "N" : this.weightTypeE); }
            set { this.weightTypeE = value; }
        }

        public string OrderNbr
        {
            get { return this.orderNbr; }
            set { this.orderNbr = value; }
        }


        #endregion public Properties
	}
}
