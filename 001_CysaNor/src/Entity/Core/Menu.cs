/*
 * Holds one menu entry with its text, order, URL, owning application and type. Entries form a tree
 * through MenuParent, and IdMenuParent exposes the same link as a bare id.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class Menu : EntityBase, IExportable
    {
        public Menu()
        {

        }

        public Menu(int pIdMenu)
        {
            IdMenu = pIdMenu;
        }

        public virtual string DeMenu { get; set; }

        public virtual int IdMenu { get; set; }
        
        public virtual Menu MenuParent { get; set; }
        
        public virtual bool IsParent { get; set; }

        public virtual int NuOrder { get; set; }

        public virtual string Url { get; set; }

        public virtual Application Application { get; set; }

        public virtual int VlMenuTypePriority { get; set; }

        public virtual int IdMenuDisplayGroup { get; set; }

        public virtual bool MustUseIdMenuDisplayGroup { get; set; }

        public virtual MenuType MenuType { get; set; }

        public virtual string NmMenuTypePriority { get; set; }

        public virtual string DeObs { get; set; }

        public virtual bool MustGenerateNuGuid { get; set; }

        /// <summary>
        /// IdBrivalor and Id are not virtual, unlike the mapped properties.
        /// </summary>
        public int IdBrivalor { get; set; }

        /// <summary>
        /// Aliases IdMenu, so reading or writing Id reads or writes IdMenu.
        /// </summary>
        public int Id { get { return IdMenu; } set { IdMenu = value; } }

        public virtual bool IsActive { get; set; }

        public virtual bool IsMultiProject { get; set; }

        /// <summary>
        /// Derived from MenuParent and null when there is no parent. The setter builds a new stub
        /// Menu that holds only the id: setting 5 gives a MenuParent with IdMenu 5 and every other
        /// property at its default, and setting null clears the parent.
        /// </summary>
        public virtual int? IdMenuParent
        {
            get { return (MenuParent != null) ? MenuParent.IdMenu : new Nullable<int>(); }
            set { if (value.HasValue) { MenuParent = new Menu(value.Value); } else { MenuParent = null; } }
        }

        public virtual string DeConnectionString { get; set; }
    }
}
