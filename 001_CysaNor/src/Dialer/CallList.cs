/*
 * Typed list of Call objects that adds no members to List<Call>.
 */
using System.Collections.Generic;

namespace CysaNor.Dialer
{
    public class CallList : List<Call>
    {
    }
}
