/*
 * Holds the settings of one action: the class, method, URL, assembly path or procedure it names,
 * flags for which data it must send, and an optional confirmation question. It inherits a menu, a
 * theme and a bind-list path from DynamicObjectBase and meets IExportable through Id, IdBrivalor
 * and BindList.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class Action : DynamicObjectBase, IExportable
    {
        #region constructors
        public Action()
        {
        }
        #endregion
        #region properties


        #region public properties

        public virtual int IdAction { get; set; }
        public virtual string NmAction { get; set; }
        public virtual string NmClass { get; set; }
        public virtual string NmMethod { get; set; }
        public virtual string Url { get; set; }
        public virtual string DeAssemblyPath { get; set; }
        public virtual string NmProcedure { get; set; }
        public virtual bool MustSendIdObjects { get; set; }
        public virtual bool MustSendQueryBindList { get; set; }
        public virtual bool MustSendIdUser { get; set; }
        public virtual bool IsFromOtherApp { get; set; }
        public virtual bool MustSendIdObject { get; set; }
        public virtual bool AllowEmptySelection { get; set; }
        public virtual string DeQuestionConfirm { get; set; }
        public virtual bool MustSendIdObjectsNotSel { get; set; }

		#region IExportable Members
		public int IdBrivalor { get; set; }
		/// <summary>
		/// Alias of IdAction: reading or writing Id reads or writes the same stored value, so the
		/// two never differ.
		/// </summary>
		public int Id
		{
			get { return IdAction; }
			set { IdAction = value; }
		}

        public BindList BindList { get; set; }
		#endregion
		#endregion
		#endregion
	}
}
