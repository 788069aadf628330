/*
 * Carries the numeric identifiers of a project, the logged user, an object, a menu and a scaffold
 * editor as one data object.
 */
namespace CysaNor.Scaffold 
{
	public class ScaffoldDTO
	{
		public ScaffoldDTO()
		{
		}
		
		public int IdProject {get;set;}
		public int IdUserLogged {get;set;}
		public int IdObject {get;set;}
		public int IdMenu {get;set;}
		public int IdEditorScaffold {get;set;}
	}
}
