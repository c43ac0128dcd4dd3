/*
 * Base for response objects, giving each derived response an integer status code and a text
 * description, both held in plain fields.
 */
namespace PermitGenUtil.CommonCustomer
{
    public abstract class AbstractBaseResponse
    {
        private int execStatusCode;
        private string execStatusDesc;

        public int ExeStatusCode {
            get { return execStatusCode; }
            set { execStatusCode = value; }
        }

        public string ExeStatusDesc {
            get { return execStatusDesc; }
            set { execStatusDesc = value; }
        }
    }
}
