using System;
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Classe que representa uma lista de RoleLiberateProject.
    /// </summary>
    [Serializable]
    public class RoleLiberateProjectList : List<RoleLiberateProject>
    { }

    /// <summary>
    /// Classe da entidade RoleLiberateProject.
    /// Mapeamento da tabela CORE_ROLE_LIBERATE_PROJECT.
    /// </summary>
    [Serializable]
    public class RoleLiberateProjectConstant
    {
        /// <summary>
        /// Only property and column names are defined here. Unlike the other constant classes,
        /// there are no RoleLiberateProject. dotted paths, so alias-qualified queries must build
        /// them.
        /// </summary>
        public const string Liberate = "Liberate";
        public const string ID_LIBERATE = "ID_LIBERATE";

        public const string Project = "Project";
        public const string ID_PROJECT = "ID_PROJECT";

        public const string Role = "Role";
        public const string ID_ROLE = "ID_ROLE";

        public const string IdRoleLiberateProject = "IdRoleLiberateProject";
        public const string ID_ROLE_LIBERATE_PROJECT = "ID_ROLE_LIBERATE_PROJECT";
    }

    /// <summary>
    /// Classe da entidade RoleLiberateProject.
    /// Mapeamento da tabela CORE_ROLE_LIBERATE_PROJECT.
    /// </summary>
    [Serializable]
    public class RoleLiberateProject : EntityBase
    {
        /// <summary>
        /// Parameterless constructor for NHibernate to build instances from rows.
        /// </summary>
        public RoleLiberateProject()
        {
        }

        /// <summary>
        /// Chave estrangeira para a tabela CORE_LIBERATE.
        /// </summary>
        public virtual Liberate Liberate
        { get; set; }

        /// <summary>
        /// Chave estrangeira para a tabela CORE_PROJECT.
        /// </summary>
        public virtual Project Project
        { get; set; }

        /// <summary>
        /// Chave estrangeira para a tabela CORE_ROLE.
        /// </summary>
        public virtual Role Role
        { get; set; }

        /// <summary>
        /// Key of the link row. Each row ties one Role, one Liberate and one Project, and nothing
        /// here stops duplicate triples.
        /// </summary>
        public virtual int IdRoleLiberateProject
        { get; set; }
    }
}
