/*
 * Extends the mileage row with two flags, IsIfta and IsIrp, which are both false until set, and
 * adds a constructor that builds an instance from an existing MileageDto.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public class MileageDtoForRenewalNotice : MileageDto
    {
        private bool _IsIfta;
        private bool _IsIrp;

        public bool IsIfta
        {
            get
            {
                return _IsIfta;
            }
            set
            {
                _IsIfta = value;
            }
        }
        public bool IsIrp
        {
            get
            {
                return _IsIrp;
            }
            set
            {
                _IsIrp = value;
            }
        }

        public MileageDtoForRenewalNotice()
            : base()
        { }

        /// <summary>
        /// Copies seventeen values through the public properties. OfficeId, WorkStationId,
        /// Visibility, the Disable flags, Within100Per, IsFRPPrevious and the mileage start and end
        /// dates are not copied and keep their defaults; for example, Within100Per stays "N".
        /// Passing null throws a NullReferenceException at the first read.
        /// </summary>
        public MileageDtoForRenewalNotice(MileageDto mileageDto) : this()
        {
            this.AccountNbr = mileageDto.AccountNbr;
            this.FleetNumber = mileageDto.FleetNumber;
            this.FltExpMonth = mileageDto.FltExpMonth;
            this.FltExpYear = mileageDto.FltExpYear;
            this.SuppNumber = mileageDto.SuppNumber;
            this.Jur = mileageDto.Jur;
            this.MileageEffMonth = mileageDto.MileageEffMonth;
            this.MileageEffYear = mileageDto.MileageEffYear;
            this.MileageNumber = mileageDto.MileageNumber;
            this.MileagePercentage = mileageDto.MileagePercentage;
            this.MileagePercentageStr = mileageDto.MileagePercentageStr;
            this.MileagePlan = mileageDto.MileagePlan;
            this.MileageType = mileageDto.MileageType;
            this.MileageTypeIndex = mileageDto.MileageTypeIndex;
            this.MileageTypeString = mileageDto.MileageTypeString;
            this.LastUpdTs = mileageDto.LastUpdTs;
            this.LastUpdUserId = mileageDto.LastUpdUserId;
        }
    }
}
