/*
 * Copies values between UI controls and either an entity object or a DataRow, driven by a BindList
 * whose Bind items each name a control, a control property and a data property. Each public entry
 * point sets PersistenceType, stores its source in currentObject or currentDataRow, then walks the
 * list. For each Bind it stores the item in currentBind, calls InitializeBind to resolve the
 * control and its property by reflection, and hands off to SetControlProperty or
 * SetObjectProperty, which read that shared state. Subclasses supply GetCurrentControl to find a
 * control by name, and nested binds use a two-part dotted property path split by SetNestedValues.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web.UI;
using System.Reflection;
using CysaNor.Entity.Core;
using CysaNor.Model;
using CysaNor.UI.Web;
using CysaNor.Util;

namespace CysaNor.DataBind
{
	
	/// <summary>
	/// Per-bind state is kept in fields rather than passed as arguments, so an instance runs one
	/// binding loop at a time, and the helper methods only make sense right after the loop has set
	/// currentBind.
	/// </summary>
	public abstract class DataBindObjectBase
	{
		protected IModelProxy modelProxy;
		protected BindList bindList;
		
		/// <summary>
		/// During a nested bind, SetNestedObjectProperty temporarily replaces currentObject with
		/// the nested object and keeps the outer one in savedObject until SetControlProperty
		/// restores it.
		/// </summary>
		protected object currentObject;
		protected object currentControl;
		protected object savedObject;
		/// <summary>
		/// This is the source row for the Dynamic path of SetControlProperty, and only
		/// DataBindControlsByDataRow sets it.
		/// </summary>
		protected DataRow currentDataRow;
		
		/// <summary>
		/// Both properties are recomputed for each Bind, and SetObjectProperty may swap
		/// propertyControl for a caption property partway through.
		/// </summary>
		protected PropertyInfo propertyControl;
		protected PropertyInfo propertyObject;
		
		protected Bind currentBind;
		
		/// <summary>
		/// These hold the two halves of a nested NmProperty, so "Message.IdMessage" gives "Message"
		/// and "IdMessage"; SetNestedValues fills them.
		/// </summary>
		protected string nmObjectNested;
		protected string nmObjectNestedProperty;
		
		/// <summary>
		/// Returns the control for currentBind, or null when none is found, so currentBind must be
		/// set before this is called.
		/// </summary>
		protected abstract Object GetCurrentControl();

		/// <summary>
		/// Dynamic routes values through the DataRow or the Bind items themselves, while WithORM
		/// uses reflection on currentObject; every public bind method overwrites this before its
		/// loop starts.
		/// </summary>
		public PersistenceType PersistenceType {
			get;
			set;
		}
		
		public DataBindObjectBase() 
		{	
		}
		
		/// <summary>
		/// The base class ignores pContainer; subclasses read it to locate their controls.
		/// </summary>
		public DataBindObjectBase(IModelProxy pModelProxy, BindList pBindList, Object pContainer) 
		{	
			this.modelProxy = pModelProxy;
			this.bindList = pBindList;
		}
		
		public DataBindObjectBase(IModelProxy pModelProxy, Object pContainer)
		{	
			this.modelProxy = pModelProxy;			
		}
		
		public DataBindObjectBase(BindList pBindList, Object pContainer)
		{	
			this.bindList = pBindList;			
		}
		
		public DataBindObjectBase(BindList pBindList)
		{	
			this.bindList = pBindList;			
		}
		
		/// <summary>
		/// The base version does nothing, and subclasses that find controls through a container
		/// override it so an instance built without one can be given one later.
		/// </summary>
		public virtual void SetContainer(Object pContainer) 
		{
			//sobrescrever pelas subclasses
		}
		
		/// <summary>
		/// Must run after currentBind is set and before SetControlProperty or SetObjectProperty,
		/// which rely on currentControl and propertyControl. It throws when the control is not
		/// found, when NmControlProperty is null or empty, or when the control type has no public
		/// property with that name.
		/// </summary>
		protected void InitializeBind()
		{
			this.currentControl = GetCurrentControl();

			if (this.currentControl == null) {
				throw new Exception("Controle nao encontrado control == null " + this.currentBind.NmControl);
			}
			
			ExceptionUtil.ThrowExceptionIfNullOrEmpty(this.currentBind.NmControlProperty, 
				"Error InitializeBind NmControlProperty is null. CurrentBind.NmControl:" + this.currentBind.NmControl);

			this.propertyControl = this.currentControl.GetType().GetProperty(this.currentBind.NmControlProperty);
			
			if (this.propertyControl == null) {
				throw new Exception("propertyControl is null.  pBind.NmControl: " + this.currentBind.NmControl + this.currentBind.NmControlProperty + " pBind.NmControlProperty ");
			}
		}

		#region DataBindControlsByObject
		
		//passado pelo construtor
		public void DataBindControlsByObject(BindList pBindList, Object pObject)
		{
			// This replaces the list held by the instance, so later calls that take no list use
			// this one too.
			this.bindList = pBindList;
			DataBindControlsByObject(pObject);
		}
		
		/// <summary>
		/// Binds from the object (WithORM), whatever an earlier call on this instance set; callers
		/// wanting a data row should use DataBindControlsByDataRow instead.
		/// </summary>
		public void DataBindControlsByObject(Object pObject)
		{
			this.PersistenceType = PersistenceType.WithORM;
			this.currentObject = pObject;
			
			//Percorre as propriedades setando seus valores nos controles instanciados
			foreach (Bind bindItem in this.bindList) {
				this.currentBind = bindItem;
				
				if (!this.currentBind.IsReadOnly) {
					InitializeBind();
					SetControlProperty();
				}
			}
		}
		#endregion
		
		#region ClearControlByObject
		//passado pelo construtor
		public void ClearControlsByBindList(BindList pBindList)
		{
			
			this.bindList = pBindList;
			
			// Every Bind is cleared with no check of IsReadOnly, IsActive or
			// MustSkipDataBindControl, so each one must name an existing control or InitializeBind
			// throws.
			foreach (Bind bindItem in this.bindList) {
				this.currentBind = bindItem;
		
				InitializeBind();
				
				BindUtil.BindClearValueToControl(this.currentBind, this.currentControl, this.propertyControl);										
			}
		}			
		#endregion		

		#region DataBindControlsByDataRow

		public void DataBindControlsByDataRow(DataRow pDataRow)
		{
			this.PersistenceType = PersistenceType.Dynamic;
			this.currentDataRow = pDataRow;
			
			//Percorre as propriedades setando seus valores nos controles instanciados
			foreach (Bind bindItem in this.bindList) {
				// Inactive binds and binds marked MustSkipDataBindControl are left untouched.
				if (bindItem.IsActive && !bindItem.MustSkipDataBindControl) {
					this.currentBind = bindItem;

					if (!this.currentBind.IsReadOnly || this.currentBind.MustBlockEditData) {
						InitializeBind();
						SetControlProperty();
					}
				}
			}
		}
		#endregion
		
		#region SetControlProperty
		public void SetControlProperty()
		{
			// The Dynamic path hands the whole row to BindUtil and returns, so BindType is never
			// consulted.
			if (PersistenceType == PersistenceType.Dynamic) { 
				BindUtil.BindValueToControlDynamic(this.currentBind, 
					this.currentControl, this.propertyControl, currentDataRow);
				return;
			}
			
			// A nested bind switches currentObject to the nested object and propertyObject to its
			// property; other BindType values leave propertyObject unchanged.
			if (this.currentBind.BindType == BindType.NestedObjectOneLevel) {
				SetNestedObjectProperty();
			} else if (this.currentBind.BindType == BindType.Direct) {
			 	this.propertyObject = BindUtil.GetProperty(this.currentObject, this.currentBind.NmProperty);
			}
			
			BindUtil.BindValueToControlWithORM(this.currentBind, this.currentControl, 
				this.propertyControl, this.currentObject, this.propertyObject);	
		
			// Restores the outer object saved by SetNestedObjectProperty; without this the next
			// Bind in the loop would read from the nested object.
			if (this.currentBind.BindType == BindType.NestedObjectOneLevel) {
				currentObject = savedObject;
			}
		}
		#endregion
		
		#region DataBindObjectByControls
		public void DataBindObjectByControls(BindList pBindList, Object pObject)
		{
			this.bindList = pBindList;
			DataBindObjectByControls(pObject);
		}
		
		public void DataBindObjectByControls(Object pObject)
		{
			this.PersistenceType = PersistenceType.WithORM;
			this.currentObject = pObject;

			//Setar valores dos controles instanciados no objeto.
			foreach (Bind bindItem in this.bindList) {
				// Any failure is rethrown with the failing Bind's NmProperty in the message, and
				// the remaining binds are not processed.
				try {
					this.currentBind = bindItem;
					
					if (!this.currentBind.IsReadOnly) {
						InitializeBind();
						SetObjectProperty();
					}
				} catch(Exception exc) {
					throw new Exception("Erro DataBindObjectByControls : " + this.currentBind.NmProperty + " ||  Stack trace " + exc.Message); 
				}
			}
		}
		#endregion
		
		#region DataBindBindListByControls
		public void DataBindBindListByControls()
		{			
			// In Dynamic mode SetObjectProperty copies each control value into its Bind item, so
			// no entity object is involved.
			this.PersistenceType = PersistenceType.Dynamic;

			//Setar valores dos controles instanciados no objeto.
			foreach (Bind bindItem in this.bindList) {
				if (!bindItem.MustSkipDataBindControl) {
					try {				
						this.currentBind = bindItem;
				
						if (!this.currentBind.IsReadOnly) {
							
							InitializeBind();
							SetObjectProperty();
						}
					} catch(Exception exc) {
						throw new Exception("Erro DataBindBindListByControls : " + this.currentBind.NmProperty + " ||  Stack trace " + exc.ToString()); 
					}
				}
			}
		}
		
		//passado pelo construtor
		public void DataBindBindListByControls(BindList pBindList)
		{
			this.bindList = pBindList;
			DataBindBindListByControls();
		}
		#endregion
		
		#region DataBindBindListByObject
		
		//passado pelo construtor
		public void DataBindBindListByObject(BindList pBindList, Object pObject)
		{
			this.bindList = pBindList;
			DataBindBindListByObject(pObject);
		}
		
		public void DataBindBindListByObject(Object pObject)
		{
			// InitializeBind is not called here because values go from the object into the Bind
			// items, so no control is looked up and none needs to exist.
			this.currentObject = pObject;
			this.PersistenceType = PersistenceType.WithORM;

			foreach (Bind bindItem in this.bindList) {
				try {
					this.currentBind = bindItem;
					
					if (!this.currentBind.IsReadOnly) {
						SetObjectPropertyBindList();
					}
				} catch(Exception exc) {
					throw new Exception("Erro DataBindBindListByObject : " + this.currentBind.NmProperty + " ||  Stack trace " + exc.Message); 
				}
			}
		}
		#endregion
		
		#region SetObjectProperty
		public void SetObjectProperty() 
		{
			if (this.currentBind.BindType == BindType.NestedObjectOneLevel) {

				if (this.PersistenceType == PersistenceType.WithORM) {
					SetNestedValues();
					
					// piPropertyFK is the reference property on the entity, and its type needs a
					// parameterless constructor for CreateInstance below.
					PropertyInfo piPropertyFK = BindUtil.GetProperty(this.currentObject, nmObjectNested);
					// When GetValidInteger yields no value, no related object is built, and
					// BindValueToObjectAndBind receives a null object, a null key and a null text.
					int? vlKey = NumericUtil.GetValidInteger(this.propertyControl.GetValue(this.currentControl, null));
					
					string dsFagValue = null;
					object objFK = null;
					
					if (vlKey.HasValue) {
						// The new instance of the reference type gets only the key and the caption
						// shown in the control.
						objFK = System.Activator.CreateInstance(piPropertyFK.PropertyType);
						
						PropertyInfo piChaveFKProp = BindUtil.GetProperty(objFK, this.nmObjectNestedProperty);
						piChaveFKProp.SetValue(objFK, vlKey, null);

						// propertyControl is replaced with Text (SelectedText on the web ComboBox,
						// which has no Text) to read the selected entry's caption; the next bind
						// resets it in InitializeBind.
						this.propertyControl = this.currentControl.GetType().GetProperty("Text") ?? this.currentControl.GetType().GetProperty("SelectedText");
						
						// ToString is called on the caption, so the control's text property must
						// not return null here.
						dsFagValue = this.propertyControl.GetValue(this.currentControl, null).ToString();
						
						PropertyInfo piTextFkProp = BindUtil.GetProperty(objFK, currentBind.NmForeignKeyDataTextFieldAsCSharpName);
						
						piTextFkProp.SetValue(objFK, dsFagValue, null);
					}
					
					this.propertyObject = BindUtil.GetProperty(this.currentObject, nmObjectNested);
					BindUtil.BindValueToObjectAndBind(this.currentBind, 
						this.currentObject, this.propertyObject, 
							objFK, vlKey, dsFagValue);
					
				} else if (this.PersistenceType == PersistenceType.Dynamic) {
					// In Dynamic mode the nested path is not split, and the control value goes
					// straight into the Bind item.
					BindUtil.BindValueToBind(this.currentBind, this.currentControl, this.propertyControl);
					return;
				}
			} else if (this.currentBind.BindType == BindType.Direct) {
				if (this.PersistenceType == PersistenceType.WithORM) {
					this.propertyObject = BindUtil.GetProperty(this.currentObject, this.currentBind.NmProperty);
					BindUtil.BindValueToObjectAndBind(this.currentBind, this.currentControl, this.propertyControl,
						this.currentObject, this.propertyObject);
				} else if (this.PersistenceType == PersistenceType.Dynamic) {
					BindUtil.BindValueToBind(this.currentBind, this.currentControl, this.propertyControl);
				} 
			}
		}
		#endregion
		
		#region SetObjectPropertyBindList
		public void SetObjectPropertyBindList()
		{
			// Nested binds copy two values from the related object into the Bind: the key property
			// named after the dot and the caption property named by
			// NmForeignKeyDataTextFieldAsCSharpName.
			if (this.currentBind.BindType == BindType.NestedObjectOneLevel) {
				
				if (this.PersistenceType == PersistenceType.WithORM) {	
					SetNestedValues();	
					
					object nestedObj = BindUtil.GetProperty(this.currentObject, this.nmObjectNested).GetValue(this.currentObject, null);
					
					// When the related object is null, the Bind is left unchanged.
					if (nestedObj != null) {
					    this.propertyObject = BindUtil.GetProperty(nestedObj, this.nmObjectNestedProperty);
					    BindUtil.BindValueToBindFromObject(this.currentBind, nestedObj, this.propertyObject);
					    
					    this.propertyObject = BindUtil.GetProperty(nestedObj, this.currentBind.NmForeignKeyDataTextFieldAsCSharpName);
					    BindUtil.BindTextValueToBindFromObject(this.currentBind, nestedObj, this.propertyObject);	
					}				
			 	} else if (this.PersistenceType == PersistenceType.Dynamic) {
					BindUtil.BindValueToBind(this.currentBind, this.currentControl, this.propertyControl);
					return;
				}
			} else if (this.currentBind.BindType == BindType.Direct ) {
				// Direct binds in Dynamic mode have no branch here, so nothing is copied for them.
				if (this.PersistenceType == PersistenceType.WithORM) {	
					this.propertyObject = BindUtil.GetProperty(this.currentObject, this.currentBind.NmProperty);
					BindUtil.BindValueToBindFromObject(this.currentBind, this.currentObject, this.propertyObject);										
				}
			}
		}
		#endregion		
		/// <summary>
		/// Call this only from SetControlProperty, which restores currentObject from savedObject
		/// after binding; a null reference property leaves currentObject null until then.
		/// </summary>
		public void SetNestedObjectProperty() 
		{
			SetNestedValues();	
			
			savedObject = this.currentObject;
			this.currentObject = BindUtil.GetProperty(this.currentObject, this.nmObjectNested).GetValue(this.currentObject, null);
			
			this.propertyObject = BindUtil.GetProperty(this.currentObject, this.nmObjectNestedProperty);
		}
		
		private void SetNestedValues()
		{
			// NmProperty must contain a dot, or reading propertyValue[1] throws; only the first
			// two segments are used, so "A.B.C" gives "A" and "B".
			string[] propertyValue = this.currentBind.NmProperty.Split(new char[] {'.'});
			this.nmObjectNested = propertyValue[0];
			this.nmObjectNestedProperty = propertyValue[1];			
		}
	}
}
