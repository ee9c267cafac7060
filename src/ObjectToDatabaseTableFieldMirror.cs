using System;
using System.Reflection;

namespace MzDataAccess
{
    /// <summary>
    /// Classe para mapear uma propriedade de um objeto a um mirror de campo de tabela do banco de dados
    /// </summary>
    public class ObjectToDatabaseTableFieldMirror
    {
        /// <summary>
        /// Nome do campo da tabela
        /// </summary>
        public String FieldName { get; set; }

        /// <summary>
        /// Tipo do dado não nullable
        /// </summary>
        public Type CType { get; set; }

        /// <summary>
        /// Tipo do campo do banco de dados
        /// </summary>
        public Type DatabaseType { get; set; }

        /// <summary>
        /// Valor do campo
        /// </summary>
        public Object FieldValue { get; set; }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="obj">Instância do objeto</param>
        /// <param name="property">Propriedade da instância do objeto a ser mapeada como um campo da tabela</param>
        public ObjectToDatabaseTableFieldMirror(object obj, PropertyInfo property)
        {
            // Pega o nome do campo
            this.FieldName = property.Name;

            // Pega o tipo do campo (Nullable ou não)
            this.CType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;

            // Obtém o valor do campo (da instância do objeto)
            Object value = property.GetValue(obj, null);
            // The type test uses the runtime value. A null Nullable enum or bool therefore falls
            // to the else branch with a null FieldValue.
            if (value is Enum)
            {
                DatabaseType = typeof(String);
                // Enums are stored as "FullName:Name" text, which matches the format
                // DatabaseStringToEnumType expects.
                FieldValue = DataHelper.EnumTypeToDatabaseString(value);
            }
            else if (value is Boolean)
            {
                DatabaseType = typeof(String);
                // Booleans are stored as "T" or "F".
                FieldValue = DataHelper.BoolTypeToDatabaseString(value);
            }
            else
            {
                // Tipo de field do banco de dados
                DatabaseType = property.PropertyType;
                // DatabaseType keeps the declared type here, which can be Nullable<T>. CType
                // always holds the underlying type.
                FieldValue = value;
            }
        }
    }
}
