using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class LayoutGroupProcedureList : List<LayoutGroupProcedure>
    {
    }

    /// <summary>
    /// A procedure that a layout group runs.
    /// </summary>
    [Serializable]
    public class LayoutGroupProcedure : EntityBase, IExportable
    {
        public LayoutGroupProcedure()
        {
        }

        public virtual int IdLayoutGroupProcedure { get; set; }
        /// <summary>
        /// Back-reference, left out of the XML and set again after import.
        /// </summary>
        [XmlIgnore]
        public virtual LayoutGroup LayoutGroup { get; set; }

        public int IdBrivalor { get; set; }
        public int Id
        {
            get { return this.IdLayoutGroupProcedure; }
            set { this.IdLayoutGroupProcedure = value; }
        }
    }
}
