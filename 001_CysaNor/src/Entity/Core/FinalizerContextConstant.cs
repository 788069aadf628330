/*
 * Holds the integer ids for the Import, CRM and Both finalizer contexts, plus the string key
 * ID_FINALIZER_CONTEXT.
 */
namespace CysaNor.Entity.Core {
    [System.Serializable]
    public class FinalizerContextConstant {
        public const int IdFinalizerContextImport = 1;
        public const int IdFinalizerContextCRM = 2;
        public const int IdFinalizerContextBoth = 3;

        public const string ID_FINALIZER_CONTEXT = "ID_FINALIZER_CONTEXT";
    }
}
