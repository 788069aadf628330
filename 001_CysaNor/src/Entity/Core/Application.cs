using System;

namespace CysaNor.Entity.Core{
    /// <summary>
    /// Classe Entity Application
    /// </summary>
    [Serializable]
    public class Application : EntityBase
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public Application() {
            // Created here so a new instance starts with an empty file list instead of null. The
            // setter can still replace it, including with null. The other properties keep the
            // language defaults: strings null, flags false, IdApplication and IdApplicationType
            // zero, and IdDeployType its enum zero value.
            this.ApplicationFileList = new ApplicationFileList();
        }

        #region === Propriedades do objeto ===
        /// <summary>
        /// DeArguments. Prop.
        /// </summary>
        public virtual string DeArguments { get ; set ; }

        /// <summary>
        /// DeApplicationPath. Prop.
        /// </summary>
        public virtual string DeApplicationPath { get ; set ; }

        /// <summary>
        /// IdApplication. Prop.
        /// </summary>
        public virtual short IdApplication { get ; set ; }

        /// <summary>
        /// IdApplicationType. Prop.
        /// </summary>
        public virtual int IdApplicationType { get ; set ; }

        /// <summary>
        /// IsActive. Prop.
        /// </summary>
        public virtual bool IsActive { get ; set ; }

        /// <summary>
        /// IsVisible. Prop.
        /// </summary>
        public virtual bool IsVisible { get ; set ; }

        /// <summary>
        /// MustRunAtStart. Prop.
        /// </summary>
        public virtual bool MustRunAtStart { get ; set ; }

        /// <summary>
        /// NmApplication. Prop.
        /// </summary>
        public virtual string NmApplication { get ; set ; }

        /// <summary>
        /// DeObs. Prop.
        /// </summary>
        public virtual string DeObs { get ; set ; }

        /// <summary>
        /// DeWorkingFolder. Prop.
        /// </summary>
        public virtual string DeWorkingFolder { get; set; }

        /// <summary>
        /// ApplicationFileList. Prop.
        /// </summary>
        public virtual ApplicationFileList ApplicationFileList { get; set; }

        /// <summary>
        /// DeExtraApplicationPath. Prop.
        /// </summary>
        public virtual string DeExtraApplicationPath { get; set; }

        /// <summary>
        /// AllowMultiplesInstances. Prop.
        /// </summary>
        public virtual bool AllowMultiplesInstances { get; set; }

        /// <summary>
        /// MustSendIdMenuArgument. Prop.
        /// </summary>
        public virtual bool MustSendIdMenuArgument { get; set; }

        /// <summary>
        /// DeApplicationFilesPath. Prop.
        /// </summary>
        public virtual string DeApplicationFilesPath { get; set; }

        /// <summary>
        /// IdDeployType. Prop.
        /// </summary>
        public virtual DeployType IdDeployType { get; set; }

        #endregion

    }
}
