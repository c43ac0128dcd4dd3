/*
 * Extends a rate point DTO with a list of span DTOs and a copying constructor that takes over the
 * base fields one by one. The span list is not copied and stays null until assigned.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO.Vo
{
    [System.Runtime.Serialization.DataContract()]
    public class McsPrmtRatePointDtoVO : McsPrmtRatePointDto
    {
        public McsPrmtRatePointDtoVO() { }

        [System.Runtime.Serialization.DataMember()]
        public List<McsPrmtSpanDto> McsPrmtSpanDtoList { get; set; }

        public McsPrmtRatePointDtoVO(McsPrmtRatePointDto mcsPrmtRatePointDto)
        {
            this.ControlRatePoint = mcsPrmtRatePointDto.ControlRatePoint;
            this.Direction = mcsPrmtRatePointDto.Direction;
            this.Evaluator = mcsPrmtRatePointDto.Evaluator;
            this.ImpactFactor = mcsPrmtRatePointDto.ImpactFactor;
            this.LastUpdTs = mcsPrmtRatePointDto.LastUpdTs;
            this.LastUpdUserid = mcsPrmtRatePointDto.LastUpdUserid;
            this.OfficeId = mcsPrmtRatePointDto.OfficeId;
            this.OneLaneDf = mcsPrmtRatePointDto.OneLaneDf;
            this.OperationCap = mcsPrmtRatePointDto.OperationCap;
            this.RatePointUid1 = mcsPrmtRatePointDto.RatePointUid1;
            this.SeqNbr = mcsPrmtRatePointDto.SeqNbr;
            this.TwoLaneDf = mcsPrmtRatePointDto.TwoLaneDf;
            this.WorkstationId = mcsPrmtRatePointDto.WorkstationId;
            
        }
        /// <summary>
        /// Named equals in lower case, so it does not override Object.Equals and collections will
        /// not call it. It returns false unless o is exactly this type, not a subclass or a plain
        /// McsPrmtRatePointDto. It then copies o into a base McsPrmtRatePointDto and compares that
        /// copy with base.equals.
        /// </summary>
        public virtual bool equals(object o)
        {
            bool bRetVal = false;
            if (o != null && o.GetType() == typeof(McsPrmtRatePointDtoVO))
            {
                McsPrmtRatePointDto rateDtoObject = new McsPrmtRatePointDto(((McsPrmtRatePointDto)o));
                bRetVal = base.equals(rateDtoObject);
            }

            return bRetVal;
        }
    }
}
