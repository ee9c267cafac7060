using System;
using System.Collections.Generic;
using System.Reflection;

namespace MzDataAccess
{
    /// <summary>
    /// Classe para mapear qualquer objeto para um mirror de tabela
    /// </summary>
    public class ObjectToDatabaseTableMirror
    {
        /// <summary>
        /// Nome da tabela
        /// </summary>
        public String TableName { get; set; }

        /// <summary>
        /// Campos da tabela
        /// </summary>
        public List<ObjectToDatabaseTableFieldMirror> TableFieldList { get; set; }

        /// <summary>
        /// Construtor
        /// <param name="obj">Instância do objeto a ser mapeado</param>
        /// <param name="schemaName">Nome do schema do banco de dados que a tabela se encontra</param>
        /// </summary>
        public ObjectToDatabaseTableMirror(object obj, String schemaName = null)
        {
            // Configura o nome da tabela/schema
            if (schemaName == null)
                TableName = obj.GetType().Name;
            else
                TableName = schemaName + "." + obj.GetType().Name;

            // Percorre todos os campos da tabela
            TableFieldList = new List<ObjectToDatabaseTableFieldMirror>();
            // Every public property becomes a column, including read-only and static ones. The
            // table name comes from the runtime type, not the declared one.
            PropertyInfo[] properties = obj.GetType().GetProperties();
            // Field order follows GetProperties, which does not guarantee declaration order.
            foreach (PropertyInfo property in properties)
            {
                // Each mirror reads its value immediately, so a property that needs index
                // arguments throws here.
                TableFieldList.Add(new ObjectToDatabaseTableFieldMirror(obj, property));
            }
        }
    }
}
