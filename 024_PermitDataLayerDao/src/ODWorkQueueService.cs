

/*
 * Declares an internal class with no state and only an empty constructor.
 */
namespace PermitDataLayer.Dao
{
    class ODWorkQueueService
    {

        public ODWorkQueueService()
        {
             
        }
      
    }
   
}
