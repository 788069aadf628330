namespace CysaNor.Entity.Core {
    [System.Serializable]
    public class SubProject : EntityBase {
        public SubProject() {
            ;
        }

        public SubProject( int pIdSubProject ) {
            IdSubProject = pIdSubProject;
        }

        public virtual int IdSubProject { get; set; }
        public virtual string DeSubProject { get; set; }
        public virtual bool IsActive { get; set; }
        public virtual SubProjectAttributeValueList SubProjectAttributeValueList { get; set; }
    }
}
