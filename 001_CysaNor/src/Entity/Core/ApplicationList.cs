using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaNor.Entity.Core{
    /// <summary>
    /// Coleção da Entidade: Application
    /// </summary>
    [Serializable]
    public class ApplicationList : List<Application>
    {
        #region === Métodos de Filtro ===

        /// <summary>
        /// Retorna uma lista baseado em um determinado ID
        /// </summary>
        /// <param name="IdApplicationType">Campo em que basearemos nosso filtro</param>
        /// <returns></returns>
        public List<Application> GetApplicationListByIdApplicationType(int IdApplicationType)
        {
            var resultado = from a in this
                            where a.IdApplicationType == IdApplicationType
                            select a;
            // The result is a new List, so adding or removing items in it leaves this collection
            // unchanged. It is empty when nothing matches.
            return resultado.ToList();
        }
        #endregion
    }
}
