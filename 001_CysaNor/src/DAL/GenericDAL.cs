using NHibernate;
using CysaNor.Model;
using CysaNor.Util;
using CysaNor.DTO;

namespace CysaNor.DAL
{
    /// <summary>
    /// Concrete DALBase that also serves as an IModelProxy. Its per-call hooks do nothing.
    /// </summary>
    public class GenericDAL : DALBase, IModelProxy
    {
        public GenericDAL(ISessionFactory pSessionFactory)
            : base(pSessionFactory)
        {  }

        /// <summary>
        /// The data layer keeps no per-call state, so a call's start and end change nothing.
        /// </summary>
        public void InitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO)
        {
        }

        public void FinitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO)
        {
        }
    }
}
