using System;
using System.Globalization;
using System.Linq;

namespace MzDataAccess
{
    /// <summary>
    /// Classe helper que inclui métodos úteis para as operações com banco de dados
    /// </summary>
    public static class DataHelper
    {
        #region Conversores de valores

        /// <summary>
        /// Converte um objeto para uma string válida de SQL
        /// </summary>
        /// <param name="value">Objeto a ser convertido</param>        
        /// <returns>String para SQL</returns>
        public static string ValueToSqlStringConvertion(Object value)
        {
            // Enum is checked before the general cases so it is stored as the "FullName:Name" text
            // that DatabaseStringToEnumType reads back, not as its number.
            if (value is Enum)
            {
                return "'" + EnumTypeToDatabaseString(value) + "'";
            }
            else if (value is Boolean)
            {
                // Booleans are stored as the quoted text 'T' or 'F', not as 1 or 0.
                return "'" + BoolTypeToDatabaseString(value) + "'";
            }
            else if (value is TimeSpan)
            {
                return "'" + value.ToString() + "'";
            }
            else if (value is DateTime)
            {
                // time format: YYYY-MM-DD HH:MM:SS.mmm
                DateTime dateTime = Convert.ToDateTime(value);
                // Only the milliseconds are zero-padded, to three digits. Month, day, hour, minute
                // and second are written without a leading zero.
                return "'" +
                    dateTime.Year + "-" +
                    dateTime.Month + "-" +
                    dateTime.Day + " " +
                    dateTime.Hour + ":" +
                    dateTime.Minute + ":" +
                    dateTime.Second + "." +
                    dateTime.Millisecond.ToString("000") + "'";
            }
            else if (value is String)
            {
                // Escapa apóstrofes
                String valueString = value.ToString();
                // Doubling each apostrophe keeps the value inside its quotes, so it's becomes
                // 'it''s'.
                return "'" + valueString.Replace("'", "''") + "'";
            }
            else
            {
                // The invariant culture keeps a decimal point regardless of machine locale, so 1.5
                // is written as 1.5 and not 1,5. A null value comes out as an empty string.
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Converte um objeto para uma string válida para like de SQL
        /// </summary>
        /// <param name="value">Objeto a ser convertido</param>        
        /// <returns>String para SQL</returns>
        public static string ValueToDataLikeStringConvertion(Object value)
        {
            if (value is Enum)
            {
                return "'%" + EnumTypeToDatabaseString(value) + "%'";
            }
            else if (value is Boolean)
            {
                return "'%" + BoolTypeToDatabaseString(value) + "%'";
            }
            else if (value is TimeSpan || value is DateTime || value is String)
            {
                // Only apostrophes are doubled here. A DateTime uses its default ToString, not the
                // format used by ValueToSqlStringConvertion, so equality and LIKE filters on the
                // same date produce different text.
                return "'%" + value.ToString().Replace("'", "''") + "%'";
            }
            else
            {
                // Numbers and other values are written unquoted by the equality converter but
                // quoted here, because LIKE needs a string pattern.
                return "'%" + Convert.ToString(value, CultureInfo.InvariantCulture) + "%'";
            }

        }

        #endregion

        #region Conversores de tipos
        /// <summary>
        /// Converte um tipo booleano Não-Nullable de C# para o tipo válido da database
        /// </summary>
        /// <param name="value">Valor do tipo booleano do C#</param>
        /// <returns>Valor do tipo da database</returns>
        public static Object BoolTypeToDatabaseString(Object value)
        {
            if (Convert.ToBoolean(value))
                return "T";
            else
                return "F";
        }

        /// <summary>
        /// Converte um tipo da database para um booleano Não-Nullable de C#
        /// </summary>
        /// <param name="databaseString">Valor do tipo da database</param>
        /// <returns>Valor do tipo booleano do C#</returns>
        public static Object DatabaseStringToBoolType(String databaseString)
        {
            // Tipo aceito do banco de dados são T e F
            if (databaseString.ToString() == "T")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Converte um tipo enum não-Nullable de C# para o tipo válido da database
        /// </summary>
        /// <param name="enumValue">Valor do tipo enum do C#</param>
        /// <returns>Valor do tipo da database</returns>
        public static string EnumTypeToDatabaseString(object enumValue)
        {
            // Formato do campo da database:
            // type_do_enum:valor_do_enum
            if (enumValue is Enum)
                return enumValue.GetType().FullName + ":" + enumValue;
            else
                return String.Empty;
        }

        /// <summary>
        /// Converte um tipo da database para um enum de C#
        /// </summary>
        /// <param name="databaseString">Valor do tipo da database</param>
        /// <returns>Valor do enum de C#</returns>
        public static Object DatabaseStringToEnumType(String databaseString)
        {
            // Tipo aceito do banco de dados é [Namespace.TiposEnum:Valor]
            String[] splitDatabase = databaseString.Split(':');
            // Exactly one ':' is required, so an enum value name cannot contain one.
            if (splitDatabase.Count() != 2)
                return null;

            // Pega o namespace de TiposEnum
            String[] splitEnum = splitDatabase[0].Split('.');
            // The type name must have exactly one dot (Namespace.Type), because the part before
            // the dot is also used as the assembly name.
            if (splitEnum.Count() != 2)
                return null;

            // GetType do valor
            Type enumType = Type.GetType(splitDatabase[0] + "," + splitEnum[0]);
            // Type.GetType returns null when the type is not found in that assembly, and this
            // method then returns null instead of throwing.
            if (enumType == null)
                return null;

            // Parse do enum para = Valor
            return Enum.Parse(enumType, splitDatabase[1]);
        }
        
        #endregion
    }
}
