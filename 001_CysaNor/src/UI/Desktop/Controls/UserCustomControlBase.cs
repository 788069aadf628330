/*
 * Gives a WinForms user control base that stores data-binding and validation settings as
 * designer-editable properties and turns them into a Bind entity when asked. Designers or code set
 * plain auto-properties, which the Category attributes group in the property grid. Nothing is
 * computed until BindForDataBind is read. Each read of that getter builds a fresh Bind, copies the
 * binding values onto it and fills its ValidatorList from IsRequired and the five numbered
 * validator groups. MustBlockEditData is the other computed member: it maps one edit-blocking flag
 * onto ReadOnly or Enabled, depending on the runtime control type.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CysaNor.Util;
using CysaNor.Entity.Core;
using CysaNor.UI.Common.Interfaces;
namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// All state sits in auto-properties with no change notification. Setting one updates nothing
    /// else until BindForDataBind is read again.
    /// </summary>
    public class UserCustomControlBase : UserControl, IControl
    {
        #region UserConstructor
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;       

        /// <summary>
        /// Holds the Bind built by the most recent read of BindForDataBind. Every read replaces it,
        /// so it is a scratch slot rather than a cache, and callers should keep the returned
        /// reference instead of reading the property again.
        /// </summary>
        private Bind bindForDataBind;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed resources are released only on the explicit disposal path. On the finalizer
            // path (disposing false), other managed objects may already be gone, so only the base
            // call runs.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whatever the value of disposing, so the UserControl base can release its handle
            // and child controls.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Applies layout defaults: no automatic scaling, grow-only autosize, a blue background,
        /// the control name and a 269 by 49 size. SuspendLayout and ResumeLayout(false) bracket the
        /// assignments so layout is not recomputed after each one, and false means no layout pass
        /// is forced at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.BackColor = System.Drawing.Color.Blue;
            this.Name = "UserCustomControlBase";
            this.Size = new System.Drawing.Size(269, 49);
            this.ResumeLayout(false);

        } 
        #endregion

        #region UserProperties

        #region ID
        /// <summary>
        /// Free-form identifier shown in the designer. It is not copied into the Bind built below.
        /// </summary>
        [Description("ID do User Control.")]
        [Category("BRIVALOR")]
        public string ID
        {
            get;
            set;
        }
        #endregion

        #region FocusColor
        /// <summary>
        /// Read together with ChangeColorOnFocus. This class only stores the value.
        /// </summary>
        [Description("Para qual cor que irá mudar o componente quando ele estiver com foco.")]
        [DefaultValue("255; 255; 128")]
        [Category("BRIVALOR")]
        public Color FocusColor
        {
            get;
            set;
        }
        #endregion

        #region ChangeColorOnFocus
        /// <summary>
        /// The constructor sets this to true, matching its DefaultValue, so the designer writes it
        /// out only when it is switched off.
        /// </summary>
        [Description("Se deve mudar a cor quando o componente estiver com foco.")]
        [DefaultValue(true)]
        [Category("BRIVALOR")]
        public bool ChangeColorOnFocus
        {
            get;
            set;
        }
        #endregion

        #region PreventChangeStateOnRecursiveMode
        [Category("BRIVALOR")]
        [Description("Rafael: Se evita a alteração do enable nas funções que mudam todos os controles da tela.")]
        public bool PreventChangeEnableOnRecursiveMode
        {
            get;
            set;
        }
        #endregion

        #region IdContext
        [Category("Bind")]
        [Description("Rafael: Id do Context para Serializar a bind list.")]
        public string IdContext
        {
            get;
            set;
        }
        #endregion
        #endregion

        #region ValidatorTypeProperties

        #region IdsValidatorsType
        [Description("Rafael: Ids dos validators que serão utilizados.")]
        [Category("Bind")]
        public string IdsValidatorsType
        {
            get;
            set;
        } 
        #endregion

        #region IdBind
        /// <summary>
        /// IdBind through NmControlParent, plus the two MustFilter flags, are copied one-to-one
        /// into the Bind by the BindForDataBind getter. A value changed here appears only in Bind
        /// objects built after the change.
        /// </summary>
        [Category("Bind")]
        public int IdBind
        {
            get;
            set;
        } 
        #endregion

        #region NmProperty
        [Category("Bind")]
        public string NmProperty
        {
            get;
            set;
        } 
        #endregion

        #region NmColumn
        [Category("Bind")]
        public string NmColumn
        {
            get;
            set;
        } 
        #endregion

        #region BindType
        [Category("Bind")]
        public BindType BindType
        {
            get;
            set;
        } 
        #endregion

        #region NmControl
        [Category("Bind")]
        public string NmControl
        {
            get;
            set;
        } 
        #endregion

        #region DbType
        [Category("Bind")]
        public DbType DbType
        {
            get;
            set;
        } 
        #endregion

        #region NmControlProperty
        [Category("Bind")]
        public string NmControlProperty
        {
            get;
            set;
        } 
        #endregion

        #region IsForeignKey
        /// <summary>
        /// The four NmForeignKey properties are copied into the Bind whatever this flag says. The
        /// getter does no check that links them to it.
        /// </summary>
        [Category("Bind")]
        public bool IsForeignKey
        {
            get;
            set;
        } 
        #endregion

        #region NmForeignKeyDataTextField
        [Category("Bind")]
        public string NmForeignKeyDataTextField
        {
            get;
            set;
        } 
        #endregion

        #region NmForeignKeyDataValueField
        [Category("Bind")]
        public string NmForeignKeyDataValueField
        {
            get;
            set;
        } 
        #endregion

        #region NmForeignKeyOrderBy
        [Category("Bind")]
        public string NmForeignKeyOrderBy
        {
            get;
            set;
        } 
        #endregion

        #region NmForeignKeyTable
        [Category("Bind")]
        public string NmForeignKeyTable
        {
            get;
            set;
        } 
        #endregion

        #region DeCaption
        [Category("Bind")]
        public string DeCaption
        {
            get;
            set;
        } 
        #endregion

        #region IsActive
        [Category("Bind")]
        public bool IsActive
        {
            get;
            set;
        } 
        #endregion

        #region IsRequired
        /// <summary>
        /// When true, BindForDataBind puts a required-value validator first in the ValidatorList,
        /// with DeMessageRequired as its message.
        /// </summary>
        [Category("Bind")]
        public bool IsRequired
        {
            get;
            set;
        } 
        #endregion

        #region IsReadOnly
        [Category("Bind")]
        public bool IsReadOnly
        {
            get;
            set;
        } 
        #endregion

        #region DeMessageRequired
        /// <summary>
        /// Text for the required validator. It is used both to construct the Message and as its
        /// DeMessageToDisplay, and it is ignored while IsRequired is false.
        /// </summary>
        [Category("Bind")]
        public string DeMessageRequired
        {
            get;
            set;
        } 
        #endregion

        #region MustWaitMasterChange
        /// <summary>
        /// Unlike the neighbouring flags, this one is not copied into the Bind, so it stays a
        /// control-level setting.
        /// </summary>
        [Category("Bind")]
        public bool MustWaitMasterChange
        {
            get;
            set;
        }

        [Category("Bind")]
        public bool MustFilterByIdProject
        {
            get;
            set;
        }

        [Category("Bind")]        
        public bool MustFilterByIdObject
        {
            get;
            set;
        }
        #endregion

        #region NmControlParent
        [Category("Bind")]
        public string NmControlParent
        {
            get;
            set;
        } 
        #endregion

        #region MustHideExceptionIfNotInBindList
        /// <summary>
        /// Also kept on the control only, because the BindForDataBind getter does not copy it.
        /// </summary>
        [Category("Bind")]
        public bool MustHideExceptionIfNotInBindList
        {
            get;
            set;
        } 
        #endregion

        #region DesignerBehavior

        /// <summary>
        /// A single switch for blocking edits, mapped by runtime type. TextBox and MaskedTextBox
        /// use ReadOnly. ComboBox, CheckBox and Button use the inverse of Enabled. Any other
        /// control falls back to the inverse of its own Enabled. The value lives in those
        /// underlying properties, so there is no backing field, and DefaultValue(false) matches a
        /// control that starts enabled.
        /// </summary>
        [DefaultValue(false)]
        [Category("Bind")]
        public bool MustBlockEditData
        {
            // Checks the types in the same order as the setter, so a read returns what the last
            // write set. For example, setting true on a plain control gives Enabled false, which
            // reads back as true.
            get
            {
                if (this is TextBox)
                    return ((TextBox)(object)this).ReadOnly;
                if (this is MaskedTextBox)
                    return ((MaskedTextBox)(object)this).ReadOnly;
                if (this is ComboBox)
                    return !((ComboBox)(object)this).Enabled;
                if (this is CheckBox)
                    return !((CheckBox)(object)this).Enabled;
                if (this is Button)
                    return !((Button)(object)this).Enabled;
                return !this.Enabled;
            }
            set
            {
                // The else-if chain lets the first matching type win, so each write changes
                // exactly one underlying property.
                if (this is TextBox)
                    ((TextBox)(object)this).ReadOnly = value;
                else if (this is MaskedTextBox)
                    ((MaskedTextBox)(object)this).ReadOnly = value;
                else if (this is ComboBox)
                    ((ComboBox)(object)this).Enabled = !value;
                else if (this is CheckBox)
                    ((CheckBox)(object)this).Enabled = !value;
                else if (this is Button)
                    ((Button)(object)this).Enabled = !value;
                else
                    this.Enabled = !value;
            }
        }
        #endregion

        #region BindValidatorRelationName1
        /// <summary>
        /// Each of the five numbered groups describes one optional validator. BindForDataBind turns
        /// group n into a Validator only when IsActiveVn is true; otherwise the other seven values
        /// of the group are ignored.
        /// </summary>
        [Category("Bind Validator 1")]
        public IdValidatorType IdValidatorTypeV1
        {
            get;
            set;
        }

        /// <summary>
        /// Copied as a string into Validator.IdBindRelated, even though IdBind itself is an int.
        /// </summary>
        [Category("Bind Validator 1")]
        public string IdBindRelatedV1
        {
            get;
            set;
        }

        [Category("Bind Validator 1")]
        public string ValueBindConditionalV1
        {
            get;
            set;
        }

        /// <summary>
        /// VlMinV1 and VlMaxV1 pass through unchanged. The getter does not compare them, so what
        /// they bound depends on the validator type chosen in IdValidatorTypeV1.
        /// </summary>
        [Category("Bind Validator 1")]
        public int VlMinV1
        {
            get;
            set;
        }

        [Category("Bind Validator 1")]
        public int VlMaxV1
        {
            get;
            set;
        }

        [Category("Bind Validator 1")]
        public string DeMessageV1
        {
            get;
            set;
        }        

        [Category("Bind Validator 1")]
        public bool IsRequiredFieldV1
        {
            get;
            set;
        }

        /// <summary>
        /// Gate for group 1. It is also copied into Validator.IsActive, where it is therefore
        /// always true.
        /// </summary>
        [Category("Bind Validator 1")]
        public bool IsActiveV1
        {
            get;
            set;
        } 
        #endregion

        #region BindValidatorRelationName2
        /// <summary>
        /// Group 2 mirrors group 1 field for field, and its validator comes after group 1's in the
        /// ValidatorList.
        /// </summary>
        [Category("Bind Validator 2")]
        public IdValidatorType IdValidatorTypeV2
        {
            get;
            set;
        }

        [Category("Bind Validator 2")]
        public string IdBindRelatedV2
        {
            get;
            set;
        }

        [Category("Bind Validator 2")]
        public string ValueBindConditionalV2
        {
            get;
            set;
        }

        [Category("Bind Validator 2")]
        public int VlMinV2
        {
            get;
            set;
        }

        [Category("Bind Validator 2")]
        public int VlMaxV2
        {
            get;
            set;
        }

        [Category("Bind Validator 2")]
        public string DeMessageV2
        {
            get;
            set;
        }        

        [Category("Bind Validator 2")]
        public bool IsRequiredFieldV2
        {
            get;
            set;
        }

        [Category("Bind Validator 2")]
        public bool IsActiveV2
        {
            get;
            set;
        } 
        #endregion

        #region BindValidatorRelationName3
        /// <summary>
        /// Group 3 follows the same pattern and lands after groups 1 and 2.
        /// </summary>
        [Category("Bind Validator 3")]
        public IdValidatorType IdValidatorTypeV3
        {
            get;
            set;
        }

        [Category("Bind Validator 3")]
        public string IdBindRelatedV3
        {
            get;
            set;
        }

        [Category("Bind Validator 3")]
        public string ValueBindConditionalV3
        {
            get;
            set;
        }

        [Category("Bind Validator 3")]
        public int VlMinV3
        {
            get;
            set;
        }

        [Category("Bind Validator 3")]
        public int VlMaxV3
        {
            get;
            set;
        }

        [Category("Bind Validator 3")]
        public string DeMessageV3
        {
            get;
            set;
        }        

        [Category("Bind Validator 3")]
        public bool IsRequiredFieldV3
        {
            get;
            set;
        }

        [Category("Bind Validator 3")]
        public bool IsActiveV3
        {
            get;
            set;
        } 
        #endregion

        #region BindValidatorRelationName4
        /// <summary>
        /// Group 4 follows the same pattern and lands after groups 1 to 3.
        /// </summary>
        [Category("Bind Validator 4")]
        public IdValidatorType IdValidatorTypeV4
        {
            get;
            set;
        }

        [Category("Bind Validator 4")]
        public string IdBindRelatedV4
        {
            get;
            set;
        }

        [Category("Bind Validator 4")]
        public string ValueBindConditionalV4
        {
            get;
            set;
        }

        [Category("Bind Validator 4")]
        public int VlMinV4
        {
            get;
            set;
        }

        [Category("Bind Validator 4")]
        public int VlMaxV4
        {
            get;
            set;
        }

        [Category("Bind Validator 4")]
        public string DeMessageV4
        {
            get;
            set;
        }        

        [Category("Bind Validator 4")]
        public bool IsRequiredFieldV4
        {
            get;
            set;
        }

        [Category("Bind Validator 4")]
        public bool IsActiveV4
        {
            get;
            set;
        } 
        #endregion

        #region BindValidatorRelationName5
        /// <summary>
        /// Group 5 follows the same pattern and is always last in the list when active.
        /// </summary>
        [Category("Bind Validator 5")]
        public IdValidatorType IdValidatorTypeV5
        {
            get;
            set;
        }

        [Category("Bind Validator 5")]
        public string IdBindRelatedV5
        {
            get;
            set;
        }

        [Category("Bind Validator 5")]
        public string ValueBindConditionalV5
        {
            get;
            set;
        }

        [Category("Bind Validator 5")]
        public int VlMinV5
        {
            get;
            set;
        }

        [Category("Bind Validator 5")]
        public int VlMaxV5
        {
            get;
            set;
        }

        [Category("Bind Validator 5")]
        public string DeMessageV5
        {
            get;
            set;
        }

        [Category("Bind Validator 5")]
        public bool IsRequiredFieldV5
        {
            get;
            set;
        }

        [Category("Bind Validator 5")]
        public bool IsActiveV5
        {
            get;
            set;
        } 
        #endregion

        #region BindForDataBind
        /// <summary>
        /// BIND Consolidado.        
        /// </summary>
        [Description("Rafael: BIND Consolidado.")]
        [Category("Bind")]
        public Bind BindForDataBind
        {
            // Builds a new Bind on every read, so two reads return distinct objects with distinct
            // ValidatorLists, and edits to one never reach the other.
            get
            {
                // Overwrites the field each time. The previous Bind stays with whoever already
                // holds it.
                bindForDataBind = new Bind();

                bindForDataBind.IdBind = this.IdBind;
                bindForDataBind.NmProperty = this.NmProperty;
                bindForDataBind.NmColumn = this.NmColumn;
                bindForDataBind.BindType = this.BindType;
                bindForDataBind.NmControl = this.NmControl;
                bindForDataBind.DbType = this.DbType;
                bindForDataBind.NmControlProperty = this.NmControlProperty;
                bindForDataBind.IsForeignKey = this.IsForeignKey;
                bindForDataBind.NmForeignKeyDataTextField = this.NmForeignKeyDataTextField;
                bindForDataBind.NmForeignKeyDataValueField = this.NmForeignKeyDataValueField;
                bindForDataBind.NmForeignKeyOrderBy = this.NmForeignKeyOrderBy;
                bindForDataBind.NmForeignKeyTable = this.NmForeignKeyTable;
                bindForDataBind.DeCaption = this.DeCaption;
                bindForDataBind.IsActive = this.IsActive;
                bindForDataBind.IsRequired = this.IsRequired;
                bindForDataBind.IsReadOnly = this.IsReadOnly;
                bindForDataBind.NmControlParent = this.NmControlParent;
                bindForDataBind.MustFilterByIdObject = this.MustFilterByIdObject;
                bindForDataBind.MustFilterByIdProject = this.MustFilterByIdProject;
                // A fresh, empty ValidatorList, so validators from an earlier read never carry
                // over.
                bindForDataBind.ValidatorList = new ValidatorList();

                // One variable is reused for every validator. Each branch assigns a new Validator
                // before touching it, so no branch modifies the one added before.
                Validator v = null;


                // The order in the list is fixed: required first, then groups 1 to 5. Example:
                // IsRequired true with IsActiveV2 and IsActiveV4 true gives three validators, in
                // the order required, V2, V4. With every flag false the list is empty but not
                // null.
                if (IsRequired)
                {
                    v = new Validator();
                    // Set to true directly, since this validator exists only because IsRequired is
                    // on.
                    v.IsActive = true;
                    // The required check always uses the fixed VALIDATE_REQUIRED_PROPERTY type,
                    // not a designer-chosen one.
                    v.ValidatorType = new Entity.Core.ValidatorType((int)IdValidatorType.VALIDATE_REQUIRED_PROPERTY);
                    // Back-reference to the Bind being built, so each validator can reach its
                    // binding. It points at the same object the getter returns.
                    v.Bind = bindForDataBind;
                    // VlMin, VlMax, IdBindRelated and the conditional value of this validator are
                    // left as the Validator constructor sets them.
                    v.Message = new Entity.Core.Message(this.DeMessageRequired);
                    v.Message.DeMessageToDisplay = this.DeMessageRequired;                                                
                    bindForDataBind.ValidatorList.Add(v);
                }
                                    

                if (IsActiveV1)
                {
                    v = new Validator();
                    // The enum value is turned into an int by ToInt and wrapped in a new
                    // ValidatorType, the same shape used for the required validator.
                    v.ValidatorType = new Entity.Core.ValidatorType(IdValidatorTypeV1.ToInt());
                    v.Bind = bindForDataBind;
                    v.IdBindRelated = this.IdBindRelatedV1;
                    v.ValueBindConditional = this.ValueBindConditionalV1;
                    v.VlMin = this.VlMinV1;
                    v.VlMax = this.VlMaxV1;
                    // The message text goes to the Message constructor and is also set as
                    // DeMessageToDisplay, as with the required validator.
                    v.Message = new Entity.Core.Message(this.DeMessageV1);
                    v.Message.DeMessageToDisplay = this.DeMessageV1; 
                    v.IsRequiredField = this.IsRequiredFieldV1;
                    // Always true here, because this branch runs only when IsActiveV1 is true.
                    v.IsActive = this.IsActiveV1;
                    bindForDataBind.ValidatorList.Add(v);
                }

                // Same steps as group 1, reading the V2 properties.
                if (IsActiveV2)
                {
                    v = new Validator();
                    v.ValidatorType = new Entity.Core.ValidatorType(IdValidatorTypeV2.ToInt());
                    v.Bind = bindForDataBind;
                    v.IdBindRelated = this.IdBindRelatedV2;
                    v.ValueBindConditional = this.ValueBindConditionalV2;
                    v.VlMin = this.VlMinV2;
                    v.VlMax = this.VlMaxV2;
                    v.Message = new Entity.Core.Message(this.DeMessageV2);
                    v.Message.DeMessageToDisplay = this.DeMessageV2; 
                    v.IsRequiredField = this.IsRequiredFieldV2;
                    v.IsActive = this.IsActiveV2;
                    bindForDataBind.ValidatorList.Add(v);
                }

                // Same steps as group 1, reading the V3 properties.
                if (IsActiveV3)
                {
                    v = new Validator();
                    v.ValidatorType = new Entity.Core.ValidatorType(IdValidatorTypeV3.ToInt());
                    v.Bind = bindForDataBind;
                    v.IdBindRelated = this.IdBindRelatedV3;
                    v.ValueBindConditional = this.ValueBindConditionalV3;
                    v.VlMin = this.VlMinV3;
                    v.VlMax = this.VlMaxV3;
                    v.Message = new Entity.Core.Message(this.DeMessageV3);
                    v.Message.DeMessageToDisplay = this.DeMessageV3; 
                    v.IsRequiredField = this.IsRequiredFieldV3;
                    v.IsActive = this.IsActiveV3;
                    bindForDataBind.ValidatorList.Add(v);
                }

                // Same steps as group 1, reading the V4 properties.
                if (IsActiveV4)
                {
                    v = new Validator();
                    v.ValidatorType = new Entity.Core.ValidatorType(IdValidatorTypeV4.ToInt());
                    v.Bind = bindForDataBind;
                    v.IdBindRelated = this.IdBindRelatedV4;
                    v.ValueBindConditional = this.ValueBindConditionalV4;
                    v.VlMin = this.VlMinV4;
                    v.VlMax = this.VlMaxV4;
                    v.Message = new Entity.Core.Message(this.DeMessageV4);
                    v.Message.DeMessageToDisplay = this.DeMessageV4; 
                    v.IsRequiredField = this.IsRequiredFieldV4;
                    v.IsActive = this.IsActiveV4;
                    bindForDataBind.ValidatorList.Add(v);
                }

                // Same steps as group 1, reading the V5 properties.
                if (IsActiveV5)
                {
                    v = new Validator();
                    v.ValidatorType = new Entity.Core.ValidatorType(IdValidatorTypeV5.ToInt());
                    v.Bind = bindForDataBind;
                    v.IdBindRelated = this.IdBindRelatedV5;
                    v.ValueBindConditional = this.ValueBindConditionalV5;
                    v.VlMin = this.VlMinV5;
                    v.VlMax = this.VlMaxV5;
                    v.Message = new Entity.Core.Message(this.DeMessageV5);
                    v.Message.DeMessageToDisplay = this.DeMessageV5; 
                    v.IsRequiredField = this.IsRequiredFieldV5;
                    v.IsActive = this.IsActiveV5;
                    bindForDataBind.ValidatorList.Add(v);
                }
                // Returns the same object now stored in bindForDataBind, with every validator
                // already pointing back to it.
                return bindForDataBind;
            }
        } 
        #endregion

        #endregion

        /// <summary>
        /// Only ChangeColorOnFocus is set here. Every other auto-property keeps its type default:
        /// null strings, zero ints, false flags and the zero value for enums and Color.
        /// </summary>
        public UserCustomControlBase()
		{
            ChangeColorOnFocus = true;
            
		}
    }
}
