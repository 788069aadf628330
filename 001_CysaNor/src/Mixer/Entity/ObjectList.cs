using System.Collections.Generic;

namespace CysaNor.Mixer.Entity
{
    /// <summary>
    /// The mixer devices the controller found, kept in the order found.
    /// </summary>
    public class ObjectList : List<object>
    {
    }
}
