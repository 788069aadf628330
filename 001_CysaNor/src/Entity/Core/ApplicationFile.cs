/*
 * Defines a serializable entity for one file record of an application, with its source and
 * destination names, deploy type, active flag and GAC flag. It also defines a list type that holds
 * several such records. Every property is virtual.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class ApplicationFile : EntityBase
    {
        #region Constructors
        public ApplicationFile()
            : base()
        {

        }
        #endregion

        #region Properties

        #region CAPS Properties
        public virtual string DeApplicationFile { get; set; }
        public virtual Application Application { get; set; }
        public virtual Int16 IdApplicationFile { get; set; }
        public virtual DeployType IdDeployType { get; set; }
        public virtual bool IsActive { get; set; }
        public virtual string NmDestination { get; set; }
        public virtual string NmSource { get; set; }

        public virtual bool MustInstallOnGAC { get; set; }
        #endregion
        #endregion
    }

    [Serializable]
    public class ApplicationFileList : System.Collections.Generic.List<ApplicationFile>
    {
        #region Constructors
        public ApplicationFileList()
            : base()
        {

        }
        #endregion
    }
}
