using System;
using System.Reflection;
using System.IO;

namespace CysaNor.Util
{
    /// <summary>
    /// Reflection helpers that create objects and copy property values by name.
    /// </summary>
    public static class Reflection
    {
        /// <summary>
        /// Método que efetua o De Para entre os campos da DTO e da Entity, baseado no próprio Framework .Net
        /// </summary>
        /// <param name="pDTO">Objeto de transferência</param>
        /// <param name="pDTOType">DTO a ser tratado</param>
        /// <param name="pEntityType">Entity a ser tratado</param>
        /// <param name="pClassObject">Instância do objeto a ser tratado</param>
        /// <returns>Retorna o objeto de negócio</returns>
        private static object SetValues(object pDTO, Type pDTOType, Type pEntityType, object pClassObject)
        {
            // Percorre as propriedades da entidade
            foreach (PropertyInfo property in pEntityType.GetProperties())
            {
                // Atribui os valores da DTO para a Entity, em tempo de execução
                pEntityType.GetProperty(property.Name).SetValue(pClassObject, pDTOType.GetProperty(property.Name).GetValue(pDTO, null), null);
            }
            // For every public property of the entity, the DTO must have a readable property with
            // the same name and a type that can be assigned, or the copy throws. A read-only
            // entity property also throws. The object passed in is changed and returned as the
            // same instance.
            return pClassObject;
        }

        /// <summary>
        /// Método que cria um objeto para preenchimento das informações durante o mapeamento De/Para. 
        /// </summary>
        /// <param name="pDTO">Objeto de transferência</param>
        /// <param name="pDTOType">DTO a ser populado</param>
        /// <param name="pTypeEntity">Da Entity a ser populado</param>
        /// <returns>
        /// Retorna o objeto com as devidas informações
        /// </returns>
        public static object CreateObject(object pDTO, Type pDTOType, Type pTypeEntity)
        {
            // Cria o objeto dinamicamente
            object classObject = Activator.CreateInstance(pTypeEntity);
            // Popula os valores da classe de negócio, através da DTO tratada
            classObject = SetValues(pDTO, pDTOType, pTypeEntity, classObject);
            // Retorna o objeto
            return classObject;
        }

        /// <summary>
        /// Método que cria um objeto entity através das propriedades passadas
        /// </summary>
        /// <param name="pField">Propriedade desejada</param>
        /// <param name="pValue">Valor desta propriedade</param>
        /// <param name="pType">Objeto em que será aplicado a reflexão</param>
        /// <returns>
        /// Objeto criado
        /// </returns>
        public static object CreateObject(string pField, object pValue, Type pType)
        {
            // Cria o objeto dinamicamente
            object classObject = Activator.CreateInstance(pType);

            // Atribui os valores da DTO para a Entity, em tempo de execução
            pType.GetProperty(pField).SetValue(classObject, pValue, null);

            // Retorna o objeto
            return classObject;
        }

        /// <summary>
        /// Método que cria um objeto (Usado em casso de application que rodam na cliente)
        /// </summary>
        /// <param name="pPath">Path da dll</param>
        /// <param name="pClassName">Nome da classe que será instanciada</param>
        /// <returns>Retorna o objeto</returns>
        public static object CreateObject(string pPath, string pClassName)
        {
            object obj = null;

            try
            {
                if (File.Exists(pPath))
                {
                    // Carrega a dll
                    Assembly assembly = Assembly.LoadFrom(pPath);
                    // Cria a instância
                    obj = assembly.CreateInstance(pClassName);
                }
            }
            catch (Exception exp)
            {
                // Rethrowing with "throw exp" resets the stack trace to this line.
                throw exp;
            }
            return obj;
        }
    }


}
