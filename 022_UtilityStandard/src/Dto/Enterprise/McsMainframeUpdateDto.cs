/*
 * Holds one machine record's values: identifiers, plate and title, model and renewal years, two
 * fees, a date, a change code, an address and a registration code. It does nothing beyond get and
 * set. Unlike the other DTOs beside it, it has no getString or setObject, so it never takes the
 * encrypted "##" string form.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsMainframeUpdateDto
    {
        /// <summary>
        /// Every field starts at its type default: 0 for numbers, null for strings.
        /// </summary>
        private int machineID;
        private int machineTransNumber;
        private string machineTitleNumber;
        private string machinePlateNumber;
        private string machinePlateClass;
        private int machineModelYear;
        private int machineRenewYear;
        /// <summary>
        /// CollFee holds whole numbers only, while DueFee is a double and can carry fractions;
        /// nothing here rounds or checks either one.
        /// </summary>
        private int collFee;
        private double dueFee;
        /// <summary>
        /// If never set, rwcdate holds DateTime.MinValue, the default for DateTime.
        /// </summary>
        private DateTime rwcdate;
        /// <summary>
        /// changeIndicator is a plain int; no set of allowed values is enforced here, so any number
        /// is accepted.
        /// </summary>
        private int changeIndicator;
        private string street;
        private string city;
        private string state;
        /// <summary>
        /// Zip1 and Zip2 are separate strings; nothing here joins, pads or validates them.
        /// </summary>
        private string zip1;
        private string zip2;
        private string county;
        private int tranRegCode;

        public McsMainframeUpdateDto()
        {
        }

        public McsMainframeUpdateDto(McsMainframeUpdateDto mainframeUpdate)
        {
        }


        public int MachineID
        {
            get { return machineID; }
            set { machineID = value; }
        }

        public int MachineTransNumber
        {
            get { return machineTransNumber; }
            set { machineTransNumber = value; }
        }

        public string MachineTitleNumber
        {
            get { return machineTitleNumber; }
            set { machineTitleNumber = value; }
        }

        public string MachinePlateNumber
        {
            get { return machinePlateNumber; }
            set { machinePlateNumber = value; }
        }

        public string MachinePlateClass
        {
            get { return machinePlateClass; }
            set { machinePlateClass = value; }
        }

        public int MachineModelYear
        {
            get { return machineModelYear; }
            set { machineModelYear = value; }
        }

        public int MachineRenewYear
        {
            get { return machineRenewYear; }
            set { machineRenewYear = value; }
        }

        public int CollFee
        {
            get { return collFee; }
            set { collFee = value; }
        }

        public double DueFee
        {
            get { return dueFee; }
            set { dueFee = value; }
        }

        public DateTime Rwcdate
        {
            get { return rwcdate; }
            set { rwcdate = value; }
        }

        public int ChangeIndicator
        {
            get { return changeIndicator; }
            set { changeIndicator = value; }
        }

        public string Street
        {
            get { return street; }
            set { street = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string State
        {
            get { return state; }
            set { state = value; }
        }

        public string Zip1
        {
            get { return zip1; }
            set { zip1 = value; }
        }

        public string Zip2
        {
            get { return zip2; }
            set { zip2 = value; }
        }

        public string County
        {
            get { return county; }
            set { county = value; }
        }

        public int TranRegCode
        {
            get { return tranRegCode; }
            set { tranRegCode = value; }
        }

    }
}
