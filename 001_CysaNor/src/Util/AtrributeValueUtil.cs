/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace CysaNor.Util
{
    public class AtrributeValueUtil
    {
        public AtrributeValueUtil()
        {

        }


        
    }
}
