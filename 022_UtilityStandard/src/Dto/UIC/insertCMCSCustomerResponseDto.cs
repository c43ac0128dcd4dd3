/*
 * Returns the Can value of an inserted customer as a data member; it reads as 0 if it is never
 * set.
 */
using System.Runtime.Serialization;
using Utility.Standard.Interface;

namespace Utility.Standard.Dto.UIC
{
    [DataContract]
    public class insertCMCSCustomerResponseDto : ResponseDto
    {
        private int can;

        [DataMember]
        public int Can
        {
            get
            {
                return can;
            }
            set
            {
                can = value;
            }
        }
    }
}
