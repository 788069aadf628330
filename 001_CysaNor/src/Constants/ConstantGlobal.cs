/*
 * Holds two mutable static strings with absolute file paths to a release build and a debug build
 * of a library assembly, beside an empty constructor.
 */
namespace CysaNor.Constants
{
    public class ConstantGlobal 
    {
        public ConstantGlobal()
        {
        }

        public static string BrivalorHumanResourcePathRelease = "C:\\BRIVALOR\\SourceCode\\CSharp\\App\\SlnBrivalorHumanResources\\BrivalorHumanResourceManager\\obj\\Release\\BrivalorHumanResourceManager.dll";
        public static string BrivalorHumanResourcePathDebug = "C:\\BRIVALOR\\SourceCode\\CSharp\\App\\SlnBrivalorHumanResources\\BrivalorHumanResourcesManager\\bin\\Debug\\BrivalorHumanResourcesManager.dll";
    }
}
