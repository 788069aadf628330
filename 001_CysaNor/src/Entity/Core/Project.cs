/*
 * Models a project record: its id, description, active flag, type, CRM link, database and FTP
 * connection strings, reminder messages, two script lists, record server, automatic-HR flag and
 * password rules. Each property only reads or writes a private field, with no validation or
 * loading. All properties are virtual except the two script-list properties, which matters for any
 * subclass or proxy that overrides virtual members.
 */
using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// ExpandableObjectConverter lets a PropertyGrid or similar designer show a Project as an
    /// expandable node with its properties nested.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))] 
    public class Project : EntityBase
    {
        public Project()
        {
        }

        /// <summary>
        /// Sets only IdProject. Every other member keeps its default, so ProjectType, ProjectCRM
        /// and the lists stay null.
        /// </summary>
        public Project(int pIdProject)
        {
            IdProject = pIdProject;
        }

        #region Variáveis membro
        private int idProject;
        private string deProject;
        private bool isActive;
        private ProjectType projectType;
        private ProjectCRM projectCRM;
        private string deConnectionString;
        private string deFtpConnectionString;
        /// <summary>
        /// No constructor creates these collections, so callers must assign them or check for null
        /// before enumerating.
        /// </summary>
        private ReminderMessageList reminderMessageList;
        private ProjectScriptList projectScriptList;
        private string deRecordServer;
        private bool mustExecuteHRAutomatic;
        private ProjectScriptDynamicList projectScriptDynamicList;
        /// <summary>
        /// Stored as given. This class neither compiles nor checks the pattern.
        /// </summary>
        private string deRegexPassword;
        /// <summary>
        /// Held as a string, not a number, so any parsing is left to callers.
        /// </summary>
        private string nuWeekDaysSkipPwdExpire;
        #endregion

        #region Propriedades
        public virtual int IdProject
        {
            get { return idProject; }
            set { idProject = value; }
        }

        public virtual string DeProject
        {
            get { return deProject; }
            set { deProject = value; }
        }

        public virtual bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }
        public virtual ProjectType ProjectType
        {
            get { return projectType; }
            set { projectType = value; }
        }

        public virtual ProjectCRM ProjectCRM
        {
            get { return projectCRM; }
            set { projectCRM = value; }
        }

        public virtual string DeConnectionString
        {
            get { return deConnectionString; }
            set { deConnectionString = value; }
        }

        public virtual string DeFtpConnectionString
        {
            get { return deFtpConnectionString; }
            set { deFtpConnectionString = value; }
        }

        public virtual ReminderMessageList ReminderMessageList
        {
            get { return reminderMessageList; }
            set { reminderMessageList = value; }
        }

        /// <summary>
        /// Not virtual, unlike most properties in this class.
        /// </summary>
        public ProjectScriptList ProjectScriptList
        {
            get { return projectScriptList; }
            set { projectScriptList = value; }
        }

        public virtual string DeRecordServer
        {
            get { return deRecordServer; }
            set { deRecordServer = value; }
        }

        public virtual bool MustExecuteHRAutomatic
        {
            get { return mustExecuteHRAutomatic; }
            set { mustExecuteHRAutomatic = value; }
        }

        public ProjectScriptDynamicList ProjectScriptDynamicList
        {
            get { return projectScriptDynamicList; }
            set { projectScriptDynamicList = value; }
        }

        public virtual string DeRegexPassword
        {
            get { return deRegexPassword; }
            set { deRegexPassword = value; }
        }

        public virtual string NuWeekDaysSkipPwdExpire
        {
            get { return nuWeekDaysSkipPwdExpire; }
            set { nuWeekDaysSkipPwdExpire = value; }
        }
        #endregion
    }
}
