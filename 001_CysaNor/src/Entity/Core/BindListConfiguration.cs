/*
 * Defines a serializable bind list configuration tied to a Project. A computed property builds a
 * folder path from the project id, the version tag and the complement id.
 */
using System;

namespace CysaNor.Entity.Core
{
    [System.Serializable()]
    public class BindListConfiguration : EntityBase
    {
        #region Constructors
        public BindListConfiguration() : base()
        {
        }
        #endregion

        #region CAPS Properties

        public virtual string NmBindListConfiguration { get; set; }

        public virtual int IdBindListConfiguration { get; set; }
        public virtual Project Project { get; set; }
        private string deBindListXMLFolder { get; set; }
        public virtual string Obs { get; set; }
        public virtual string CodeVersionTag { get; set; }
        public virtual string IdBindListComplement { get; set; }



        public virtual string DeBindListXMLFolderWithReplaces
        {
            get
            {
                string sValor = @"C:\Brivalor\Serialized\BindList\Complement\Project_<@ID_PROJECT>\VersionTag\<@CODE_VERSION_TAG>\IdBindListComplement_<@ID_BIND_LIST_COMPLEMENT>";
                // Fills three placeholders in a fixed template. For example, IdProject 7,
                // CodeVersionTag "v1" and IdBindListComplement "3" make the path end in
                // Project_7\VersionTag\v1\IdBindListComplement_3. A null Project or a null
                // IdBindListComplement throws NullReferenceException, because a member is read on
                // null.
                return sValor.Replace("<@ID_PROJECT>", this.Project.IdProject.ToString()).Replace("<@CODE_VERSION_TAG>", this.CodeVersionTag).Replace("<@ID_BIND_LIST_COMPLEMENT>", this.IdBindListComplement.ToString());
            }
        }
        #endregion
    }
}
