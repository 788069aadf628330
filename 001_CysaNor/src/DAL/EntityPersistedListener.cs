using NHibernate.Event;
using CysaNor.Entity;

namespace CysaNor.DAL
{
    /// <summary>
    /// Marks every entity NHibernate loads as stored (EntityBase.IsPersisted), which DALBase.Delete
    /// requires before it deletes.
    /// </summary>
    public class EntityPersistedListener : IPostLoadEventListener
    {
        public void OnPostLoad(PostLoadEvent pEvent)
        {
            EntityBase entity = pEvent.Entity as EntityBase;
            if (entity != null)
            {
                entity.IsPersisted = true;
            }
        }
    }
}
