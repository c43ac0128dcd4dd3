/*
 * Extends McsPermitOdowCondDto with reduced and exceptional apply flags, R and E weight types and
 * an order number. The copying constructor passes the source to the base constructor and copies
 * the two flags. It then sets both weight types to "N" rather than copying them, and it does not
 * copy the order number. Both weight type getters return "N" whenever the stored value is null.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    [Serializable()]
    public class McsPermitOdowCondDtoVo : McsPermitOdowCondDto
    {
        private String condApplyReducedF;
        private String condApplyExceptionalF;
        private string weightTypeR;
        private string weightTypeE;

        private string orderNbr;

        /// <summary>
        /// The source must not be null. Example: copying an object whose WeightTypeR is "X" yields
        /// a copy whose WeightTypeR is "N" and whose OrderNbr is null.
        /// </summary>
        public McsPermitOdowCondDtoVo(McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo)
            : base(mcsPermitOdowCondDtoVo)
        {
            this.condApplyReducedF = mcsPermitOdowCondDtoVo.CondApplyReducedF;
            this.condApplyExceptionalF = mcsPermitOdowCondDtoVo.CondApplyExceptionalF;

            this.WeightTypeR = "N";
            this.WeightTypeE = "N";
        }

        public McsPermitOdowCondDtoVo()
        {
        }

        public String CondApplyReducedF
        {
            get
            {
                return condApplyReducedF;
            }

            set
            {
                condApplyReducedF = value;
            }
        }

        public String CondApplyExceptionalF
        {
            get
            {
                return condApplyExceptionalF;
            }

            set
            {
                condApplyExceptionalF = value;
            }
        }

        public string WeightTypeR
        {
            get
            {
                // A null stored value, whether from a fresh object or an explicit null assignment,
                // reads as "N", so this getter never returns null; WeightTypeE behaves the same.
                if (weightTypeR == null)
                {
                    return "N";
                }

                return weightTypeR;
            }

            set
            {
                weightTypeR = value;
            }
        }

        public string WeightTypeE
        {
            get
            {
                if (weightTypeE == null)
                {
                    return "N";
                }

                return weightTypeE;
            }

            set
            {
                weightTypeE = value;
            }
        }

        public string OrderNbr
        {
            get
            {
                return orderNbr;
            }

            set
            {
                orderNbr = value;
            }
        }
    }
}
