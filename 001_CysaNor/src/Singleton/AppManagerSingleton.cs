using System;
using System.Configuration;
using System.Runtime.Serialization;
using System.Web;
using CysaNor.Entity.Core;
using CysaNor.Web;

namespace CysaNor.Singleton
{
    /// <remarks>
    /// É uma classe base para diferentes aplicações.
    /// </remarks>
    public abstract class  AppManagerSingleton 
    {
        /// <summary>
        /// On the web the user lives in the session under "USER", so each session has its own; on
        /// the desktop it is kept in a field of this instance.
        /// </summary>
        [DataMember]
        public User User
        {
            get
            {
                if(HttpContext.Current!=null){
                    return (User)SessionController.GetObjectFromSession("USER", typeof(User));
                }
                else{
                    return _user;
                }
            }
            set
            {
                // The setter must use the same key as the getter, "USER", or the stored user would
                // never be read back.
                if (HttpContext.Current == null)
                {
                    _user = value;                    
                }
                else
                {
                    HttpContext.Current.Session["USER"] = value;
                }
            }
        }
        
        /// <summary>
        /// Like User, kept in the session on the web, under "Project", the key the DAL reads; null
        /// until one is set.
        /// </summary>
        public Project Project
        {
            get { return HttpContext.Current != null ? (Project)HttpContext.Current.Session["Project"] : _project; }
            set { if (HttpContext.Current == null) _project = value; else HttpContext.Current.Session["Project"] = value; }
        }

        Project _project;

        public Application Application { get; set; }        

        /// <summary>
        /// Returns true only when the "must_debug" app setting exists and parses as a boolean true;
        /// any other text makes Convert.ToBoolean throw.
        /// </summary>
        public bool MustDebug
        {
            get
            {
                if (ConfigurationSettings.AppSettings["must_debug"] != null
                    && Convert.ToBoolean(ConfigurationSettings.AppSettings["must_debug"]))
                    return true;

                return false;
            }
        }

        public bool AllowCloseApplication { get; set; }
        
        User _user;

        protected AppManagerSingleton()
        {            
            AllowCloseApplication = false;
        }
    }
}
