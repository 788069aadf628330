/*
 * Describes a layout group: a set of layouts tied to a menu and a project. It holds settings for
 * header and footer line counts, line-type position and length, a separator, file naming and
 * output. It also names the procedures that supply header, footer and file name. It implements
 * IExportable and exposes a generic Id that reads and writes IdLayoutGroup, so both names share
 * one stored value.
 */
using System;
using CysaNor.Entity;

using NHibernate.Type;
using CysaNor.Entity.Core;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class LayoutGroup : EntityBase, IExportable
    {
        public LayoutGroup()
		{
		}

        public virtual int IdLayoutGroup { get; set; }
        public virtual int IdLayoutGroupType { get; set; }
        /// <summary>
        /// Menu and Project are object references rather than ids and, being virtual, can be
        /// overridden by a lazy-loading proxy.
        /// </summary>
        public virtual Menu Menu { get; set; }
        public virtual Project Project { get; set; }
        public virtual string NmLayoutGroup { get; set; }
        public virtual LayoutList LayoutList { get; set; }
        public virtual bool IsActive { get; set; }
        public virtual int QtLinesFooter { get; set; }
        public virtual int QtLinesHeader { get; set; }
        public virtual int NuIdLineTypePosition { get; set; }
        public virtual int NuIdLineTypeLength { get; set; }
        public virtual bool HasIdLineType { get; set; }
        public virtual string DeKeyMasterDetail { get; set; }
        public virtual bool AllowUserSetNmFile { get; set; }
        public virtual string DeSeparator { get; set; }
        public virtual LayoutGroupProcedureList LayoutGroupProcedureList { get; set; }
        public virtual int IdDTSProcessType { get; set; }
        public virtual string NmGetFooterProcedure { get; set; }
        public virtual string NmGetHeaderProcedure { get; set; }
        public virtual string NmGetNmFileProcedure { get; set; }
        public virtual bool MustShowColumnHeader { get; set; }
        public virtual string DeBindListXMLPath { get; set; }

        /// <summary>
        /// IdBrivalor, Id and BindList are not virtual, so a lazy proxy cannot intercept them and
        /// they must not be mapped as lazy members.
        /// </summary>
        public int IdBrivalor { get; set; }
        /// <summary>
        /// Id stores nothing itself: setting Id to 5 sets IdLayoutGroup to 5, and reading Id then
        /// returns 5.
        /// </summary>
        public int Id
        {
            get
            {
                return this.IdLayoutGroup;
            }
            set
            {
                this.IdLayoutGroup = value;
            }
        }

        public BindList BindList { get; set; }
    }
}
