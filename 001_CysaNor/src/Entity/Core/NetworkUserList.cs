/*
 * Serializable list of NetworkUser entities that adds nothing to List.
 */
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{

    [System.Serializable()]
    public class NetworkUserList : List<NetworkUser>
    {
    }
}
