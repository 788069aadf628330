/*
 * Holds the integer ids of the project types and their field names. Each field name is given in
 * property form and in upper snake column form.
 */
using System;
namespace CysaNor.Entity.Core
{
    [Serializable]
    public class ProjectTypeConstant
    {
        public const int IdCRM = 1;

        //RH    
        public const int IdRH = 2; 
        public const string DeProjectType = "DeProjectType";
        public const string DE_PROJECT_TYPE = "DE_PROJECT_TYPE";
        
        public const string IdProjectType = "IdProjectType";
        public const string ID_PROJECT_TYPE = "ID_PROJECT_TYPE";
    }
}
