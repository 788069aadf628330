using System;


namespace CysaNor.Entity.Core
{   
    /// <summary>
    /// Classe que será utilizada para armazenar os menus oue são mais utilizados pelo usuário
    /// com base na ultima data em que ele acessou o menu
    /// </summary>
    [Serializable()]
    public class MenuUserAccess : EntityBase
    {      
        public MenuUserAccess()
        {

        }

        /// <summary>
        /// Sets only the id. IdMenu, IdUser, IdProject and QtAccesses stay 0, DtMenuUserAccess
        /// stays DateTime.MinValue and IsFromFavorite stays false.
        /// </summary>
        public MenuUserAccess(int pIdMenuUserAccess)
        {
            IdMenuUserAccess = pIdMenuUserAccess;
        }

        public virtual int IdMenuUserAccess
        {
            get;
            set;
        }

        public virtual int IdMenu
        {
            get;
            set;
        }

        public virtual int IdUser
        {
            get;
            set;
        }

        public virtual int IdProject
        {
            get;
            set;
        }

        public virtual DateTime DtMenuUserAccess
        {
            get;
            set;
        }

        public virtual Boolean IsFromFavorite
        {
            get;
            set;
        }

        public virtual int QtAccesses
        {
            get;
            set;
        }
    }
}
