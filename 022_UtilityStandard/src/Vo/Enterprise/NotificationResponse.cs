/*
 * Extends AbstractBaseResponse with two string properties, ModuleId and Status, each a plain
 * get/set over its own field with no checks, so both read as null until assigned.
 */
namespace Utility.Standard.Vo.Enterprise
{
    public class NotificationResponse : AbstractBaseResponse
    {
        private string moduleId;

        public string ModuleId
        {
            get
            {
                return moduleId;
            }
            set
            {
                moduleId = value;
            }
        }

        private string status;

        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
    }
}
