/*
 * Declares an empty class whose constructor does nothing and holds no state.
 */
namespace OORMSActivity
{
    public class ConvertOORMSActivity
    {
        public ConvertOORMSActivity()
        {
           
        }
    }
}
