/*
 * Contract for obtaining and closing an NHibernate session; each call returns an ISession.
 */
using NHibernate;

namespace CysaNor.DAL
{
    public interface ISessionManager
    {
        ISession GetSession();
        ISession CloseSession();
    }
}
