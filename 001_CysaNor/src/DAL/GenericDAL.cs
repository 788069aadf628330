using NHibernate;
using CysaNor.Model;
using CysaNor.Util;
using CysaNor.DTO;

namespace CysaNor.DAL
{
    public class GenericDAL : DALBase, IModelProxy
    {
        public GenericDAL(ISessionFactory pSessionFactory)
            : base(pSessionFactory)
        {  }
    }
}
