using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class LayoutList : List<Layout>
    {
    }

    /// <summary>
    /// One line layout of a layout group: the items that cut a line into fields.
    /// </summary>
    [Serializable]
    public class Layout : EntityBase, IExportable
    {
        public Layout()
        {
        }

        public virtual int IdLayout { get; set; }
        /// <summary>
        /// Back-reference, left out of the XML and set again after import.
        /// </summary>
        [XmlIgnore]
        public virtual LayoutGroup LayoutGroup { get; set; }
        public virtual LayoutItemList LayoutItemList { get; set; }

        public int IdBrivalor { get; set; }
        public int Id
        {
            get { return this.IdLayout; }
            set { this.IdLayout = value; }
        }
    }
}
