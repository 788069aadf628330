/*
 * Holds the operation codes, as numeric strings from "10" to "19", that CommodityUtilOld sends in
 * the cOper request parameter to choose the remote operation; as constants they are read through
 * the type and need no instance.
 */
namespace CysaNor.Util
{
    public class CommodityOperConst
    {
        public const string OperRetornaIdGravaoCurso = "10";
        public const string OperAtualizaDadosGravacao = "11";
        public const string OperRecuperacaoAudio = "12";
        public const string OperInsereFilaRecuperacao = "13";
        public const string OperStatusFilaRecuperacao = "14";
        public const string OperBuscaGravacao = "15";
        public const string OperAquisicaoAudio = "16";
        public const string OperAquisicaoCaminhoAudio = "17";
        public const string OperInicioGravacao = "18";
        public const string OperFinalGravacao = "19";

        public CommodityOperConst()
        {
        }
    }
}
