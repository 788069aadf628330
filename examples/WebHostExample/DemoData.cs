using System;
using System.Data;
using System.Reflection;
using CysaNor.DAL;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.IView;
using CysaNor.Model;
using CysaNor.Singleton;

namespace WebHostExample
{
    /// <summary>
    /// What the example page shows: the bind list its bound controls are built from, the user it
    /// binds into them, and the lookup lists.
    /// </summary>
    public static class DemoData
    {
        private const string Controls = "CysaNor.UI.ViewType.Controls.";

        /// <summary>UIFactory is internal to the library, so the host calls it by reflection.</summary>
        private static readonly MethodInfo getControl = typeof(Bind).Assembly.GetType("CysaNor.UI.UIFactory")
            .GetMethod("GetControl", new[] { typeof(ViewType), typeof(Bind), typeof(IModelProxy), typeof(int), typeof(int), typeof(int) });

        /// <summary>Builds the web control for a bind, as the web scaffolding does.</summary>
        public static object GetControl(Bind pBind)
        {
            return getControl.Invoke(null, new object[] { ViewType.Web, pBind, new LookupProxy(), 7, -1, -1 });
        }

        /// <summary>
        /// One bind per web control type; the ones with no user property are read-only (not bound).
        /// </summary>
        public static BindList UserBindList()
        {
            BindList lList = new BindList();
            lList.Add(NewBind("TextBox", "txtNmUser", "NmUser", "Text", DbType.String, "User name"));
            lList.Add(NewBind("TextBox", "txtDeEmail", "DeEmail", "Text", DbType.String, "E-mail"));
            Bind lSubProject = NewBind("ComboBox", "cmbIdSubProject", "IdSubProject", "SelectedValue", DbType.Int32, "Sub-project");
            lSubProject.IsForeignKey = true;
            lSubProject.NmForeignKeyTable = "SUB_PROJECT";
            lSubProject.NmForeignKeyOrderBy = "NM_SUB_PROJECT";
            lSubProject.NmForeignKeyDataTextField = "NM_SUB_PROJECT";
            lSubProject.NmForeignKeyDataValueField = "ID_SUB_PROJECT";
            lSubProject.MustFilterByIdProject = true;
            lList.Add(lSubProject);
            Bind lRole = NewBind("ComboBox", "cmbIdRole", "Role.IdRole", "SelectedValue", DbType.Int32, "Role");
            lRole.BindType = BindType.NestedObjectOneLevel;
            lRole.IsForeignKey = true;
            lRole.NmForeignKeyTable = "ROLE";
            lRole.NmForeignKeyOrderBy = "NM_ROLE";
            lRole.NmForeignKeyDataTextField = "NM_ROLE";
            lRole.NmForeignKeyDataValueField = "ID_ROLE";
            lList.Add(lRole);
            lList.Add(NewBind("CheckBox", "chkIsActive", "IsActive", "Checked", DbType.Boolean, "Active"));
            Bind lBirth = NewBind("Calendar", "cldDtBirth", "DtBirth", "Text", DbType.DateTime, "Birth");
            lBirth.NmColumn = "DT_BIRTH";
            lBirth.IsNullable = true;
            lList.Add(lBirth);
            lList.Add(NewBind("LabelGroup", "lblCodeUser", "CodeUser", "Text", DbType.String, "Code"));
            Bind lRoles = NewBind("ListBox", "lstRoles", null, "SelectedValues", DbType.String, "Roles");
            lRoles.IsForeignKey = true;
            lRoles.NmForeignKeyTable = "ROLE";
            lRoles.NmForeignKeyOrderBy = "NM_ROLE";
            lRoles.NmForeignKeyDataTextField = "NM_ROLE";
            lRoles.NmForeignKeyDataValueField = "ID_ROLE";
            lRoles.IsReadOnly = true;
            lList.Add(lRoles);
            Bind lPeriod = NewBind("CalendarGroup", "cldPeriod", null, "Text", DbType.String, "From;To");
            lPeriod.NmColumn = "DT_PERIOD";
            lPeriod.AllowUseExtraCheckbox = true;
            lPeriod.IsReadOnly = true;
            lList.Add(lPeriod);
            lList.Add(NewBind("RadioButton", "rdbMain", null, "Checked", DbType.Boolean, "Main account", true));
            lList.Add(NewBind("FileUpload", "filPhoto", null, "FileName", DbType.String, "Photo", true));
            lList.Add(NewBind("Button", "btnBound", null, "Text", DbType.String, null, true));
            return lList;
        }

        /// <summary>The user the page shows first.</summary>
        public static User SampleUser()
        {
            return new User
            {
                NmUser = "Bob",
                DeEmail = "bob@example.org",
                IdSubProject = 2,
                Role = new Role { IdRole = 2, NmRole = "Agent" },
                IsActive = true,
                DtBirth = new DateTime(1990, 5, 17),
                CodeUser = "U-001"
            };
        }

        /// <summary>Filter binds over the page's declared filter controls, read back into the binds.</summary>
        public static BindList FilterBindList()
        {
            BindList lList = new BindList();
            lList.Add(NewBind(null, "txtCity", null, "Text", DbType.String, null));
            lList.Add(NewBind(null, "cmbKind", null, "SelectedValue", DbType.String, null));
            lList.Add(NewBind(null, "lstTags", null, "SelectedValues", DbType.String, null));
            lList.Add(NewBind(null, "cldRange", null, "Text", DbType.String, null));
            return lList;
        }

        public static DataTable Kinds()
        {
            return Table("ID", "NAME", "Person", "Company");
        }

        public static DataTable Tags()
        {
            return Table("ID", "NAME", "Red", "Green", "Blue");
        }

        private static Bind NewBind(string pType, string pNmControl, string pNmProperty, string pNmControlProperty, DbType pDbType, string pCaption, bool pIsReadOnly = false)
        {
            return new Bind
            {
                DeControlType = Controls + pType,
                NmControl = pNmControl,
                NmProperty = pNmProperty,
                NmControlProperty = pNmControlProperty,
                DbType = pDbType,
                BindType = BindType.Direct,
                DeCaption = pCaption,
                NuControlWidth = 200,
                IsActive = true,
                IsReadOnly = pIsReadOnly
            };
        }

        private static DataTable Table(string pIdColumn, string pNameColumn, params string[] pNames)
        {
            DataTable lTable = new DataTable();
            lTable.Columns.Add(pIdColumn, typeof(int));
            lTable.Columns.Add(pNameColumn, typeof(string));
            for (int i = 0; i < pNames.Length; i++)
                lTable.Rows.Add(i + 1, pNames[i]);
            return lTable;
        }

        /// <summary>The lookup tables the bound lists read (in memory: the host has no database here).</summary>
        private class LookupProxy : IModelProxy
        {
            public DataTable GetFromSQL(CriteriaDTO pCriteriaDTO)
            {
                switch (pCriteriaDTO.NmObject)
                {
                    case "SUB_PROJECT": return Table("ID_SUB_PROJECT", "NM_SUB_PROJECT", "North", "South", "East");
                    case "ROLE": return Table("ID_ROLE", "NM_ROLE", "Admin", "Agent", "Viewer");
                    default: throw new NotSupportedException(pCriteriaDTO.NmObject);
                }
            }

            public object GetObjectById(Type pType, object pId) { throw new NotSupportedException(); }
            public object GetObjectByProperty(Type pType, string pNmProperty, object pValue) { throw new NotSupportedException(); }
            public void ExecuteSQLCommandByProcedure(CriteriaDTO pCriteriaDTO) { throw new NotSupportedException(); }
            public void InitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO) { }
            public void FinitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO) { }
        }
    }

    /// <summary>The application's manager: keeps the user and project (in the session, on the web).</summary>
    public class DemoAppManager : AppManagerSingleton
    {
        public static readonly DemoAppManager Instance = new DemoAppManager();
    }
}
