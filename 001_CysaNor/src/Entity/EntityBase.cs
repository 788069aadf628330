using System;

namespace CysaNor.Entity
{
    /// <summary>
    /// Base of the persistent entities: the operation the next Persist will run and whether the
    /// entity is stored. Both are virtual so NHibernate can proxy the entities.
    /// </summary>
    [Serializable]
    public abstract class EntityBase
    {
        /// <summary>
        /// Unassigned stays Invalid: a new entity must be marked Insert before it is persisted.
        /// </summary>
        public virtual PersistenceOperationType PersistenceOperationType { get; set; }

        public virtual bool IsPersisted { get; set; }
    }
}
