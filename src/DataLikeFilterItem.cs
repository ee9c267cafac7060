using System;
using System.Linq;

using DataLikeFilterItemType = MzDataAccess.DataLikeFilter.DataLikeFilterItemType;
using DataLikeFilterOperator = MzDataAccess.DataLikeFilter.DataLikeFilterOperator;

namespace MzDataAccess
{
    /// <summary>
    /// Classe que representa um item do filtro
    /// </summary>
    public class DataLikeFilterItem
    {
        #region Propriedades

        /// <summary>
        /// Tipo do item do filtro
        /// </summary>
        public DataLikeFilterItemType Type { get; set; }

        /// <summary>
        /// Nome do campo
        /// </summary>
        public String FieldName { get; set; }

        /// <summary>
        /// Operador de comparação do filtro
        /// </summary>
        public DataLikeFilterOperator ComparasionOperator { get; set; }

        /// <summary>
        /// Valor do filtro
        /// </summary>
        public Object Value { get; set; }
        #endregion

        #region Construtores, Destrutores

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="type">Tipo do item do filtro</param>
        /// <param name="fieldName">Nome do campo</param>
        /// <param name="comparasionOperator">Operador de comparação do filtro</param>
        /// <param name="value">Valor do filtro</param>
        public DataLikeFilterItem(DataLikeFilterItemType type, String fieldName, DataLikeFilterOperator comparasionOperator, Object value)
        {
            // Inicializa as propriedades
            Type = type;
            // FieldName goes into the SQL text verbatim. Only Value is converted and quoted.
            FieldName = fieldName;
            ComparasionOperator = comparasionOperator;
            // Value is wrapped in % on both sides when the statement is built, so "ab" becomes
            // '%ab%'. Any operator other than Contains produces NOT LIKE.
            Value = value;
        }

        #endregion

        #region SQL

        /// <summary>
        /// Obtém o comando SQL do filtro
        /// <returns>Comando SQL</returns>
        /// </summary>
        public string GetSqlStatement()
        {
            // Monta e retorna comando SQL
            if (ComparasionOperator == DataLikeFilterOperator.Contains)
                return FieldName + " LIKE " + DataHelper.ValueToDataLikeStringConvertion(Value);
            else
                return FieldName + " NOT LIKE " + DataHelper.ValueToDataLikeStringConvertion(Value);
        }

        #endregion
    }
}
