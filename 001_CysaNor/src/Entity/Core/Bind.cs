using System;
using System.Collections;
using System.Collections.Generic;
using CysaNor.Util;
using System.Linq;
using System.Data;

using CysaNor.DAL;
using System.Windows.Forms;
namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Constants list for Bind
    /// </summary>
    [Serializable()]
    public class BindConstant
    {
        public const string DEFAULT =    "DEFAULT";   
        /// <summary>
        /// Source identifiers for a bind list; the two values must stay distinct.
        /// </summary>
        public const int IdSourceDataBase = 1;
        public const int IdSourceXML = 2;
        public const string VW_CONTEXT_BIND_PROJECT_LIST =       "VW_CONTEXT_BIND_PROJECT_LIST";       
        public const string VW_REPORT_BIND_PROJECT_LIST =        "VW_REPORT_BIND_PROJECT_LIST";        
        public const string VW_QUERY_BIND_PROJECT_LIST =         "VW_QUERY_BIND_PROJECT_LIST";         
        public const string VW_EDITOR_SCAFF_BIND_PROJ_LIST =     "VW_EDITOR_SCAFF_BIND_PROJ_LIST";     
        public const string VW_MAILING_STR_BIND_PROJ_LIST =      "VW_MAILING_STR_BIND_PROJ_LIST";      
        public const string VW_LAYOUT_GROUP_BIND_LIST =          "VW_LAYOUT_GROUP_BIND_LIST";          
        public const string VW_ACTION_BIND_PROJECT_LIST =        "VW_ACTION_BIND_PROJECT_LIST";        
        public const string VW_CONTEXT_BIND_PROJECT =            "VW_CONTEXT_BIND_PROJECT";            
        public const string DeCaption =                          "DeCaption";                          
        public const string DE_CAPTION =                         "DE_CAPTION";                         
        public const string BindDeCaption =                      "Bind.DeCaption";                     
        public const string DeControlType =                      "DeControlType";                      
        public const string DE_CONTROL_TYPE =                    "DE_CONTROL_TYPE";                    
        public const string BindDeControlType =                  "Bind.DeControlType";                 
        public const string IdBind =                             "IdBind";                             
        public const string ID_BIND =                            "ID_BIND";                            
        public const string BindIdBind =                         "Bind.IdBind";                        
        public const string BindType =                           "BindType";                           
        public const string ID_BIND_TYPE =                       "ID_BIND_TYPE";                       
        public const string BindBindType =                       "Bind.BindType";                      
        public const string DbType =                             "DbType";                             
        public const string ID_DB_TYPE =                         "ID_DB_TYPE";                         
        public const string BindDbType =                         "Bind.DbType";                        
        /// <summary>
        /// Has only the column form, without the property name or "Bind."-qualified partners the
        /// other attributes carry.
        /// </summary>
        public const string ID_PROJECT_CONTEXT = "ID_PROJECT_CONTEXT";
        public const string IsForeignKey =                       "IsForeignKey";                       
        public const string IS_FOREIGN_KEY =                     "IS_FOREIGN_KEY";                     
        public const string BindIsForeignKey =                   "Bind.IsForeignKey";                  
        public const string NmColumn =                           "NmColumn";                           
        public const string NM_COLUMN =                          "NM_COLUMN";                          
        public const string BindNmColumn =                       "Bind.NmColumn";                      
        public const string NmControl =                          "NmControl";                          
        public const string NM_CONTROL =                         "NM_CONTROL";                         
        public const string BindNmControl =                      "Bind.NmControl";                     
        public const string NmControlProperty =                  "NmControlProperty";                  
        public const string NM_CONTROL_PROPERTY =                "NM_CONTROL_PROPERTY";                
        public const string BindNmControlProperty =              "Bind.NmControlProperty";             
        public const string NmForeignKeyDataTextField =          "NmForeignKeyDataTextField";          
        public const string NM_FOREIGN_KEY_DATA_TEXT_FIELD =     "NM_FOREIGN_KEY_DATA_TEXT_FIELD";     
        public const string BindNmForeignKeyDataTextField =      "Bind.NmForeignKeyDataTextField";     
        public const string NmForeignKeyDataVlField =            "NmForeignKeyDataVlField";            
        public const string NM_FOREIGN_KEY_DATA_VL_FIELD =       "NM_FOREIGN_KEY_DATA_VL_FIELD";       
        public const string BindNmForeignKeyDataVlField =        "Bind.NmForeignKeyDataVlField";       
        public const string NmForeignKeyOrderBy =                "NmForeignKeyOrderBy";                
        public const string NM_FOREIGN_KEY_ORDER_BY =            "NM_FOREIGN_KEY_ORDER_BY";            
        public const string BindNmForeignKeyOrderBy =            "Bind.NmForeignKeyOrderBy";           
        public const string NmForeignKeyTable =                  "NmForeignKeyTable";                  
        public const string NM_FOREIGN_KEY_TABLE =               "NM_FOREIGN_KEY_TABLE";               
        public const string BindNmForeignKeyTable =              "Bind.NmForeignKeyTable";             
        public const string NmProperty =                         "NmProperty";                         
        public const string NM_PROPERTY =                        "NM_PROPERTY";                        
        public const string BindNmProperty =                     "Bind.NmProperty";                    
        public const string IsActive =                           "IsActive";                           
        public const string IS_ACTIVE =                          "IS_ACTIVE";                          
        public const string BindIsActive =                       "Bind.IsActive";                      
        /// <summary>
        /// NuOrder and MustFilterByIdProject also lack a "Bind."-qualified form.
        /// </summary>
        public const string NuOrder =                            "NuOrder";                            
        public const string NU_ORDER =                           "NU_ORDER";                           
        public const string MustFilterByIdProject =              "MustFilterByIdProject";              
        public const string MUST_FILTER_BY_ID_PROJECT =          "MUST_FILTER_BY_ID_PROJECT";          
        public const string ID_PROJECT =                         "ID_PROJECT";                         
        
    }


    /// <summary>
    /// System behavior
    /// </summary>
    public class BindContainerList : List<BindContainer>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BindContainerList()
        {
            // Same 800x600 default as BindContainer, so a list and its containers start at equal
            // size.
            ControlWidth = 800;
            ControlHeigth = 600;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BindContainerList(string pControlType):this()
        {
            // Chains to the parameterless constructor so the default size still applies.
            ControlType = pControlType;
        }

        /// <summary>
        /// Get Bind List from children control
        /// </summary>
        public BindList GetAllBindFromChildren()
        {
            // Flattens in container order, then bind order; the same Bind objects are shared, and
            // duplicates across containers are kept.
            BindList bl = new BindList();
            foreach (BindContainer bc in this)
            {
                foreach (Bind b in bc.BindList)
                {
                    bl.Add(b);
                }
            }
            return bl;
        }

        /// <summary>
        /// Returns or sets a string containing the value for System.String.
        /// </summary>
        public virtual string ControlType
        { get; set; }

        /// <summary>
        /// Returns or sets a string containing the value for System.String.
        /// </summary>
        public virtual string NmControl
        { get; set; }

        /// <summary>
        /// Returns or sets a int containing the value for System.Int32.
        /// </summary>
        public virtual int ControlWidth
        { get; set; }

        /// <summary>
        /// Returns or sets a int containing the value for System.Int32.
        /// </summary>
        public virtual int ControlHeigth
        { get; set; }

        /// <summary>
        /// Returns or sets a string containing the value for System.String.
        /// </summary>
        public virtual string DeCaption
        { get; set; }

        /// <summary>
        /// Set one Bind for one Container. Split the grid in different tabPage.
        /// </summary>
        public void SetOneBindForContainer(BindList pBindList)
        {
            // One container per bind, taking the bind's caption; containers are appended to any
            // already present, and an empty list adds nothing.
            BindContainer bc = null;
            foreach (Bind b in pBindList)
            {
                bc = new BindContainer();
                bc.DeCaption = b.DeCaption;
                bc.BindList.Add(b);
                Add(bc);
            }
        }
    }

    /// <summary>
    /// System behavior
    /// </summary>
    public class BindContainer
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BindContainer()
        {
            ControlWidth = 800;
            ControlHeigth = 600;
            // Created here so callers can Add to BindList without a null check.
            this.BindList = new BindList();
        }

        public virtual BindList BindList
        { get; set; }

        /// <summary>
        /// Returns or sets a string containing the value for System.String.
        /// </summary>
        public virtual string ControlType
        { get; set; }

        /// <summary>
        /// Returns or sets a string containing the value for System.String.
        /// </summary>
        public virtual string NmControl
        { get; set; }

        /// <summary>
        /// Returns or sets a int containing the value for System.Int32.
        /// </summary>
        public virtual int ControlWidth
        { get; set; }

        /// <summary>
        /// Returns or sets a int containing the value for System.Int32.
        /// </summary>
        public virtual int ControlHeigth
        { get; set; }

        /// <summary>
        /// Returns or sets a string containing the value for System.String.
        /// </summary>
        public virtual string DeCaption
        { get; set; }
    }

    /// <summary>
    /// Entity BindList
    /// </summary>
    [Serializable()]
    public class BindListList : List<BindList>
    {
        /// <summary>
        /// Add new bind to the BindList of the specific ID Context
        /// </summary>
        public void AddNewBindToBindListByIdContext(Bind pBind, int pIdContext)
        {
            BindList bindList = null;
            // With no list for the context, ElementAt(0) throws ArgumentOutOfRangeException; with
            // several, only the first gets the bind.
            IEnumerable<BindList> enumerable = this.Where(bl => bl.IdContext == pIdContext);
            bindList = enumerable.ElementAt<BindList>(0);
            bindList.Add(pBind);
        }
    }

    /// <summary>
    /// Entity BindList
    /// </summary>
    [Serializable()]
    public class BindList : List<Bind>
    {
        ///<summary>
        /// Returns or sets a int containing the value for System.Int32.
        ///</summary>
        public virtual int IdContext
        {
            get;
            set;
        }

        /// <summary>
        /// NmFile
        /// </summary>
        public string NmFile
        {
            set;
            get;
        }

        /// <summary>
        /// Returns or sets a string containing the value for System.String.
        /// </summary>
        public virtual string IdBindListComplement
        {
            get;
            set;
        }

        ///<summary>
        /// Returns or sets a int containing the value for System.Int32.
        ///</summary>
        public virtual int IdSource
        { get; set; }

        /// <summary>
        /// Nm method from hbm of the Bind List
        /// </summary>
        public string NmMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Nm class from hbm of the Bind List
        /// </summary>
        public string NmClass
        {
            get;
            set;
        }

        /// <summary>
        /// NmBindListSD
        /// </summary>
        public virtual string NmBindListSD
        {
            get
            {
                // E.g. NmFile "a.xml" holding 3 binds gives "a.xml - 3"; a null NmFile gives " -
                // 3".
                return NmFile + " - " + Count;
            }
        }

        /// <summary>
        /// Get Bind by his pIdBind.
        /// </summary>
        /// <param name="pIdBind">Bind ID.</param>
        /// <returns>Many Bind object, that contains pIdBind.</returns>
        public Bind GetBindByIdBind(int pIdBind)
        {
            // The first match wins; with no match ElementAt(0) throws ArgumentOutOfRangeException
            // rather than returning null.
            IEnumerable<Bind> enumerable = this.Where(bind => bind.IdBind.Equals(pIdBind)).Take(1);
            return enumerable.ElementAt<Bind>(0);
        }

        /// <summary>
        /// Get Bind by his NmControl.
        /// </summary>
        /// <param name="pNmControl">NmControl.</param>
        /// <returns>Many Bind object, that contains pNmControl.</returns>
        public Bind GetBindByNmControl(string pNmControl)
        {
            // Case-sensitive exact match; throws ArgumentOutOfRangeException when nothing matches.
            IEnumerable<Bind> enumerable = this.Where(bind => bind.NmControl == pNmControl).Take(1);
            return enumerable.ElementAt<Bind>(0);
        }

        /// <summary>
        /// Get Bind by his NmControl.
        /// </summary>
        /// <param name="pNmControl">NmControl.</param>
        /// <returns>Many Bind object, that contains pNmControl.</returns>
        public Bind GetBindByNmControl(string pNmControl, bool pMustThrowException)
        {
            // Case-insensitive through ToUpper, so the argument and every bind's NmControl must be
            // non-null or a NullReferenceException is thrown.
            IEnumerable<Bind> enumerable = this.Where(bind => bind.NmControl.ToUpper() == pNmControl.ToUpper()).Take(1);
            if (enumerable.Count() > 0)
            {
                return enumerable.ElementAt<Bind>(0);
            }

            if (pMustThrowException)
            {
                throw new Exception("GetBindByNmControl bind not found. pNmControl = " + pNmControl);
            }

            return null;
        }

        /// <summary>
        /// Get Bind by his NmColumn.
        /// </summary>
        /// <param name="pNmColumn">NmColumn.</param>
        /// <returns>Many Bind object, that contains pNmColumn.</returns>
        public Bind GetBindByNmColumn(string pNmColumn)
        {
            // Case-sensitive; a miss throws a plain Exception naming the column.
            IEnumerable<Bind> enumerable = this.Where(bind => bind.NmColumn == pNmColumn).Take(1);            
            if (enumerable.Count() > 0)
            {
                return enumerable.ElementAt<Bind>(0);
            }

            throw new Exception("GetBindByNmColumn bind not found. pNmColumn = " + pNmColumn);
        }

        /// <summary>
        /// Get Bind by his NmColumn.
        /// </summary>
        /// <param name="pNmColumn">NmColumn.</param>
        /// <returns>Many Bind object, that contains pNmColumn.</returns>
        public Bind GetBindByNmColumn(string pNmColumn, bool pMustThrowException)
        {
            // Same case-sensitive match as above; the flag picks between throwing and returning
            // null on a miss.
            IEnumerable<Bind> enumerable = this.Where(bind => bind.NmColumn == pNmColumn).Take(1);
            if (enumerable.Count() > 0)
            {
                return enumerable.ElementAt<Bind>(0);
            }

            if (pMustThrowException)
            {
                throw new Exception("GetBindByNmColumn bind not found. pNmColumn = " + pNmColumn);
            }

            return null;
        }

	    /// <summary>
        /// Get Bind by his KeySD.
        /// </summary>
        /// <param name="pKeySD">KeySD.</param>
        /// <returns>Many Bind object, that contains pKeySD.</returns>
        public Bind GetBindByKeySD(string pKeySD, bool pMustThrowException)
        {
            // Matched with ordinary string equality, so a null key matches a bind whose KeySD is
            // null.
            IEnumerable<Bind> enumerable = this.Where(bind => bind.KeySD == pKeySD).Take(1);            
            if (enumerable.Count() > 0)
            {
                return enumerable.ElementAt<Bind>(0);
            }

            if (pMustThrowException)
            {
                throw new Exception("GetBindByKeySD bind not found. pNmColumn = " + pKeySD);
            }

            return null;
        }

        /// <summary>
        /// Add bind
        /// </summary>
        /// <param name="pNmColumn">NmColumn.</param>
        /// <param name="pVlProperty">VlProperty.</param>
        public void AddBindWithValue(string pNmColumn, object pVlProperty, DbType pDbType)
        {
            // Replaces any bind for the column: the old one is removed and the new one appended,
            // so the column moves to the end. Only the first match is removed.
            Bind bind = GetBindByNmColumn(pNmColumn, false);
            if (bind != null)
            {
                Remove(bind);
            }

            Add(new Bind(pNmColumn, pVlProperty, pDbType));
        }

        /// <summary>
        /// Add bind
        /// </summary>
        /// <param name="pNmColumn">NmColumn.</param>
        /// <param name="pVlProperty">VlProperty.</param>
        public void AddBindWithValuesAutoIncrement(string pNmColumn, object pVlProperty, DbType pDbType)
        {
            Bind bind = GetBindByNmColumn(pNmColumn, false);
            if (bind != null)
            {
                Remove(bind);
            }

            // Auto-increment binds skip control data binding and get an empty validator list.
            Add(new Bind()
            {
                NmColumn = pNmColumn,
                VlProperty = pVlProperty,
                DbType = pDbType,
                IsAutoIncrement = true,
                MustSkipDataBindControl = true,
                ValidatorList = new ValidatorList()
            });
        }

        /// <summary>
        /// Add bind
        /// </summary>
        /// <param name="pNmColumn">NmColumn.</param>
        /// <param name="pVlProperty">VlProperty.</param>
        public void AddBindWithValue(string pNmColumn, object pVlProperty, DbType pDbType, bool pIsActive)
        {
            // Same replace-and-append rule as above, with IsActive set before the bind is added.
            Bind bind = GetBindByNmColumn(pNmColumn, false);
            if (bind != null)
            {
                Remove(bind);
            }

            Bind newBind = new Bind(pNmColumn, pVlProperty, pDbType);
            newBind.IsActive = pIsActive;
            Add(newBind);
        }

        /// <summary>
        /// Verifica se contem AutoIncrement.
        /// </summary>
        /// <returns></returns>
        public bool ContainsAutoIncrement()
        {
            // Read-only auto-increment binds do not count.
            IEnumerable<Bind> enumerable = this.Where(bind => bind.IsAutoIncrement && !bind.IsReadOnly);
            return enumerable.Count() > 0;
        }

        /// <summary>
        /// Get bind list by pNmControlParent
        /// </summary>
        /// <param name="pNmControlParent">NmControlParent.</param>
        /// <param name="pIdBindListComplementFromBindList">IdBindListComplementFromBindList.</param>
        /// <returns>BindList object, that contains pNmControlParent.</returns>
        public List<Bind> GetBindListByNmControlParent(string pNmControlParent, string pIdBindListComplementFromBindList)
        {
            // Exact string comparison, so a null argument matches binds whose value is null.
            IEnumerable<Bind> enumerable = this.Where(bind => bind.NmControlParent == pNmControlParent &&
                bind.IdBindListComplementFromBindList == pIdBindListComplementFromBindList &&
                bind.MustSkipNmControlParent == false);
            List<Bind> bindNmControlParentList = enumerable.ToList<Bind>();
            return bindNmControlParentList;
        }

        /// <summary>
        /// Get bind list by pIdContext
        /// </summary>
        /// <param name="pIdContext">IdContext.</param>
        /// <returns>BindList object, that contains pIdContext.</returns>
        public List<Bind> GetBindListByIdContext(int pIdContext)
        {
            // Unlike the other lookups, an empty result returns an empty list and does not throw.
            IEnumerable<Bind> enumerable = this.Where(bind => bind.IdContext.Equals(pIdContext));
            List<Bind> bindNmControlParentList = enumerable.ToList<Bind>();
            return bindNmControlParentList;
        }

        /// <summary>
        /// Get bind list= by MustSkipNmControlParent
        /// </summary>
        /// <param name="pIdBindListComplementFromBindList">IdBindListComplementFromBindList.</param>
        /// <returns>BindList object, that contains pIdBindListComplementFromBindList.</returns>
        public List<Bind> GetBindListMustSkipNmControlParent(string pIdBindListComplementFromBindList)
        {
            IEnumerable<Bind> enumerable = this.Where(bind => bind.IdBindListComplementFromBindList == pIdBindListComplementFromBindList &&
                bind.MustSkipNmControlParent == true);
            List<Bind> bindNmControlParentList = enumerable.ToList<Bind>();
            return bindNmControlParentList;
        }

        /// <summary>
        /// Remove by KeySD
        /// </summary>
        /// <param name="pKeySD">KeySD.</param>
        public void RemoveByKeySD(string pKeySD)
        {
            // The lookup is told to throw, so a missing key raises an Exception here.
            Bind bind = GetBindByKeySD(pKeySD, true);
            if (bind != null)
            {
                Remove(bind);
            }
        }

        /// <summary>
        /// Remove by NmControl
        /// </summary>
        /// <param name="pNmControl">NmControl.</param>
        public void RemoveByNmControl(string pNmControl)
        {
            // A missing control throws; matching is case-insensitive, as in GetBindByNmControl
            // with the flag.
            Bind bind = GetBindByNmControl(pNmControl, true);
            if (bind != null)
            {
                Remove(bind);
            }
        }

        /// <summary>
        /// Remove by NmColumn
        /// </summary>
        /// <param name="pNmColumn">NmColumn.</param>
        public void RemoveByNmColumn(string pNmColumn)
        {
            // A missing column throws from the lookup.
            Bind bind = GetBindByNmColumn(pNmColumn, true);
            if (bind != null)
            {
                Remove(bind);
            }
        }

        /// <summary>
        /// Check Duplicates KeySD
        /// </summary>
        public void CheckDuplicatesByNmControls()
        {
            // Hashtable.Add throws on a repeated key and is used as the duplicate test. Read-only
            // binds are skipped, and the check stops at the first duplicate. A null key also
            // throws and is reported the same way.
            Hashtable ht = new Hashtable();
            foreach (Bind b in this)
            {
                if (!b.IsReadOnly)
                {
                    try
                    {
                        ht.Add(b.NmControl, null);
                    }
                    catch (Exception e)
                    {
                        throw new Exception("CheckDuplicatesByNmControls > Erro at bind " + b.NmColumn + " - " + b.NmControl + ". Detail: " + e.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Check Duplicates KeySD
        /// </summary>
        public void CheckDuplicatesByNmColumns()
        {
            // Same check keyed by column name; keys compare case-sensitively.
            Hashtable ht = new Hashtable();
            foreach (Bind b in this)
            {
                if (!b.IsReadOnly)
                {
                    try
                    {
                        ht.Add(b.NmColumn, null);
                    }
                    catch (Exception e)
                    {
                        throw new Exception("CheckDuplicatesByNmColumns > Erro at bind " + b.NmColumn + " - " + b.NmControl + ". Detail: " + e.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Check Duplicates KeySDs
        /// </summary>
        internal void CheckDuplicatesByKeysSD()
        {
            // Same check keyed by KeySD.
            Hashtable ht = new Hashtable();
            foreach (Bind b in this)
            {
                if (!b.IsReadOnly)
                {
                    try
                    {
                        ht.Add(b.KeySD, null);
                    }
                    catch (Exception e)
                    {
                        throw new Exception("CheckDuplicatesByKeysSD > Erro at bind " + b.KeySD + " - " + b.NmControl + ". Detail: " + e.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Pega o value em String de um campo. Caso não tenha, retorna ""
        /// </summary>
        public string GetBindValueStringByNmColumnIfHasColumnOrEmpty(string pNmColumn)
        {
            // A missing column returns "" instead of throwing.
            Bind bind = GetBindByNmColumn(pNmColumn, false);
            if (bind != null)
            {
                return bind.VlProperty.ToStringOrEmpty();
            }
            return "";
        }
    }

    /// <summary>
    /// Binding of one field: the entity property (NmProperty, "Obj.Prop" when nested), the
    /// database column, the control that shows it and the rules that check it. Bind lists are
    /// also read from XML, where VlProperty comes back as XmlNode[].
    /// </summary>
    [Serializable()]
    public class Bind
    {
        public Bind()
        {
            ValidatorList = new ValidatorList();
        }

        public Bind(string pNmColumn, object pVlProperty, DbType pDbType) : this()
        {
            NmColumn = pNmColumn;
            VlProperty = pVlProperty;
            DbType = pDbType;
        }

        public int IdBind { get; set; }
        public int IdContext { get; set; }
        public string KeySD { get; set; }
        public string NmProperty { get; set; }
        public string NmColumn { get; set; }
        public BindType BindType { get; set; }
        public DbType DbType { get; set; }
        public string NmControl { get; set; }
        public string NmControlProperty { get; set; }
        public string NmControlParent { get; set; }
        public string DeControlType { get; set; }
        public string DeCaption { get; set; }
        public object VlProperty { get; set; }
        public object VlText { get; set; }
        public bool IsActive { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsRequired { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsAutoIncrement { get; set; }
        public bool IsForeignKey { get; set; }
        public bool IsNullable { get; set; }
        public string NmForeignKeyTable { get; set; }
        public string NmForeignKeyDataTextField { get; set; }
        public string NmForeignKeyDataValueField { get; set; }
        public string NmForeignKeyOrderBy { get; set; }
        public bool MustSkipDataBindControl { get; set; }
        public bool MustBlockEditData { get; set; }
        public bool MustSkipNmControlParent { get; set; }
        public string IdBindListComplementFromBindList { get; set; }
        public ValidatorList ValidatorList { get; set; }
        public int NuOrder { get; set; }
        public bool MustFilterByIdProject { get; set; }
        public bool MustFilterByIdObject { get; set; }
        public bool MustFilterByIdUserLogged { get; set; }
        public bool MustFilterByIsActive { get; set; }
        public bool MustWaitMasterChange { get; set; }
        public bool MustSkipBindInitial { get; set; }
        public bool AllowUseExtraCheckbox { get; set; }
        public string DeCaptionExtraCheckbox { get; set; }
        public int NuControlWidth { get; set; }
        public int NuControlHeigth { get; set; }
        public int MaxLength { get; set; }
        public CysaNor.UI.Common.Util.AvailableCharacters AvailableCharacters { get; set; }
        public string AvailableCharactersExpression { get; set; }
        public string Mask { get; set; }
        public string NmCryptoEngine { get; set; }
        public bool MustSuppressSpecialKeys { get; set; }
        public bool MustTabMaxLength { get; set; }
        public bool PreventChangeEnableOnRecursiveMode { get; set; }
        public string NmPropertyToSetDefaultValue { get; set; }
        public object DefaultValueToNmProperty { get; set; }
        public int NuColumnSize { get; set; }
        public int ControlLeft { get; set; }
        public int ControlTop { get; set; }

        /// <summary>
        /// The lookup's text column as an entity property name ("NM_ROLE" gives "NmRole").
        /// </summary>
        public string NmForeignKeyDataTextFieldAsCSharpName
        {
            get { return StringUtil.GetCSharpNameFromDBName(NmForeignKeyDataTextField); }
        }
    }
}
