/*
 * Holds one account's id, vehicle total and customer naming details as settable properties, with
 * no logic of its own.
 */
namespace Utility.Standard.Dto.IRP
{
    public class LargeAccountDto
    {
        private int accountNo;
        /// <summary>
        /// Both integers start at 0 and every string at null until assigned, and TotalVehicles
        /// accepts any int, negatives included.
        /// </summary>
        private int totalVehicles;
        private string customerName;
        private string firstName;
        private string middleName;
        private string lastName;
        private string nameSuffix;
        private string customerType;

        public int AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }

        public int TotalVehicles
        {
            get { return totalVehicles; }
            set { totalVehicles = value; }
        }

        /// <summary>
        /// CustomerName is stored next to the first, middle and last name and suffix, and nothing
        /// here builds one from the others or keeps them in step.
        /// </summary>
        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        public string MiddleName
        {
            get { return middleName; }
            set { middleName = value; }
        }

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        public string NameSuffix
        {
            get { return nameSuffix; }
            set { nameSuffix = value; }
        }

        public string CustomerType
        {
            get { return customerType; }
            set { customerType = value; }
        }
    }
}
