/*
 * Describes one field of a record layout. It records where the field sits or how long it is, and
 * how its value is formatted, typed, bound or looked up through a foreign key. It also records
 * whether the field is required, optional or active. LayoutItemConstant pairs the names of most
 * properties with upper-case underscore names, which take an ID_ prefix for the Bind, DbType and
 * Layout references. getNuLenght works out the field length and prefers an explicit NuLength over
 * the start and finish positions.
 */
namespace CysaNor.Entity.Core {
    [System.Serializable]
    public class LayoutItemList : System.Collections.Generic.List<LayoutItem> {
        public LayoutItemList() {
        }
    }

    [System.Serializable]
    public class LayoutItemConstant {
        public const string DeFormat = "DeFormat";
        public const string DE_FORMAT = "DE_FORMAT";
        public const string DeParameter = "DeParameter";
        public const string DE_PARAMETER = "DE_PARAMETER";
        public const string Bind = "Bind";
        public const string ID_BIND = "ID_BIND";
        public const string DbType = "DbType";
        public const string ID_DB_TYPE = "ID_DB_TYPE";
        public const string Layout = "Layout";
        public const string ID_LAYOUT = "ID_LAYOUT";
        public const string IdLayoutItem = "IdLayoutItem";
        public const string ID_LAYOUT_ITEM = "ID_LAYOUT_ITEM";
        public const string IsActive = "IsActive";
        public const string IS_ACTIVE = "IS_ACTIVE";
        public const string IsForeignKey = "IsForeignKey";
        public const string IS_FOREIGN_KEY = "IS_FOREIGN_KEY";
        public const string IsRequiredField = "IsRequiredField";
        public const string IS_REQUIRED_FIELD = "IS_REQUIRED_FIELD";
        public const string MustExecuteValidateByType = "MustExecuteValidateByType";
        public const string MUST_EXECUTE_VALIDATE_BY_TYPE = "MUST_EXECUTE_VALIDATE_BY_TYPE";
        public const string MustSendBlankAsBlank = "MustSendBlankAsBlank";
        public const string MUST_SEND_BLANK_AS_BLANK = "MUST_SEND_BLANK_AS_BLANK";
        public const string NmForeignKeyComparVlField = "NmForeignKeyComparVlField";
        public const string NM_FOREIGN_KEY_COMPAR_VL_FIELD = "NM_FOREIGN_KEY_COMPAR_VL_FIELD";
        public const string NmForeignKeyTable = "NmForeignKeyTable";
        public const string NM_FOREIGN_KEY_TABLE = "NM_FOREIGN_KEY_TABLE";
        public const string NmParameter = "NmParameter";
        public const string NM_PARAMETER = "NM_PARAMETER";
        public const string NuDecimalPrecision = "NuDecimalPrecision";
        public const string NU_DECIMAL_PRECISION = "NU_DECIMAL_PRECISION";
        public const string NuOrder = "NuOrder";
        public const string NU_ORDER = "NU_ORDER";
        public const string NuPosition = "NuPosition";
        public const string NU_POSITION = "NU_POSITION";
        public const string NuLength = "NuLength";
        public const string NU_LENGTH = "NU_LENGTH";
        public const string VlBindByForeignKey = "VlBindByForeignKey";
        public const string VL_BIND_BY_FOREIGN_KEY = "VL_BIND_BY_FOREIGN_KEY";
        public const string VlConstant = "VlConstant";
        public const string VL_CONSTANT = "VL_CONSTANT";

        public const string IS_OPTIONAL_LAYOUT_ITEM = "IS_OPTIONAL_LAYOUT_ITEM";
        public const string IsOptionalLayoutItem = "IsOptionalLayoutItem";
    }

    [System.Serializable]
    public class LayoutItem : EntityBase, IExportable {
        public LayoutItem() {
            ;
        }

        public virtual string DeFormat { get; set; }
        public virtual string DeParameter { get; set; }
        public virtual Bind Bind { get; set; }
        /// <summary>
        /// A System.Data.DbType enum value, so an unset item reads as the enum's zero member.
        /// </summary>
        public virtual System.Data.DbType DbType { get; set; }
        /// <summary>
        /// XmlSerializer skips this property, so serialized output does not include the referenced
        /// Layout and a deserialized item has Layout null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual Layout Layout { get; set; }
        public virtual int IdLayoutItem { get; set; }
        public virtual bool IsActive { get; set; }
        public virtual bool IsForeignKey { get; set; }
        public virtual bool IsRequiredField { get; set; }
        public virtual bool MustExecuteValidateByType { get; set; }
        public virtual bool MustSendBlankAsBlank { get; set; }
        public virtual string NmForeignKeyComparVlField { get; set; }
        public virtual string NmForeignKeyTable { get; set; }
        public virtual string NmParameter { get; set; }
        public virtual int NuDecimalPrecision { get; set; }
        public virtual int NuOrder { get; set; }
        /// <summary>
        /// getNuLenght counts both ends as inclusive, so a field from 5 to 14 spans 10 positions.
        /// </summary>
        public virtual int NuStartPosition { get; set; }
        public virtual int NuFinishPosition { get; set; }
        public virtual int NuLength { get; set; }
        public virtual string VlBindByForeignKey { get; set; }
        public virtual string VlConstant { get; set; }

        public virtual bool IsOptionalLayoutItem { get; set; }

        /// <summary>
        /// Has no name in LayoutItemConstant, unlike most of the other properties.
        /// </summary>
        public virtual bool HasLayoutError { get; set; }

        /// <summary>
        /// Returns NuLength whenever it is non-zero, even if the positions say otherwise; only a
        /// zero NuLength falls back to the span. With NuLength 0, start 5 and finish 14 the result
        /// is 14 + 1 - 5 = 10, and with all three at zero it is 1.
        /// </summary>
        public int getNuLenght() {
            if( NuLength != 0 )
                return NuLength;

            return NuFinishPosition + 1 - NuStartPosition;
        }

        #region IExportable Members

        /// <summary>
        /// Stored separately from IdLayoutItem, unlike Id below.
        /// </summary>
        public int IdBrivalor { get; set; }

        /// <summary>
        /// Another view of IdLayoutItem: setting either one changes both, so IExportable code and
        /// entity code see the same key.
        /// </summary>
        public int Id {
            get { return IdLayoutItem; }
            set { IdLayoutItem = value; }
        }

        #endregion
    }
}
