using System;

using DataWhereFilterItemType = MzDataAccess.DataWhereFilter.DataWhereFilterItemType;
using DataWhereFilterOperator = MzDataAccess.DataWhereFilter.DataWhereFilterOperator;

namespace MzDataAccess
{
    /// <summary>
    /// Classe que representa um item do filtro
    /// </summary>
    public class DataWhereFilterItem
    {
        #region Propriedades

        /// <summary>
        /// Tipo do item do filtro
        /// </summary>
        public DataWhereFilterItemType Type { get; set; }

        /// <summary>
        /// Nome do campo
        /// </summary>
        public String FieldName { get; set; }

        /// <summary>
        /// Operador de comparação do filtro
        /// </summary>
        public DataWhereFilterOperator ComparasionOperator { get; set; }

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
        public DataWhereFilterItem(DataWhereFilterItemType type, String fieldName, DataWhereFilterOperator comparasionOperator, Object value)
        {
            // Inicializa as propriedades
            Type = type;
            // FieldName goes into the SQL text verbatim. Only Value is converted and quoted.
            FieldName = fieldName;
            ComparasionOperator = comparasionOperator;
            // Value is converted at statement time, so changing it after construction changes the
            // generated SQL.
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
            return FieldName + GetSqlStatementForComparasionOperator(ComparasionOperator) + DataHelper.ValueToSqlStringConvertion(Value);
        }

        #endregion

        #region Métodos auxiliares de SQL

        /// <summary>
        /// Método que obtém a string de comando SQL para cada tipo de operador de comparação
        /// </summary>
        /// <param name="oper">Operador de comparação</param>
        /// <returns>String de comando de SQL</returns>
        private string GetSqlStatementForComparasionOperator(DataWhereFilterOperator oper)
        {
            // The operator text has no surrounding spaces, so Age Less 5 becomes "Age<5".
            switch (oper)
            {
                case DataWhereFilterOperator.Equal:
                    return "=";
                case DataWhereFilterOperator.Greater:
                    return ">";
                case DataWhereFilterOperator.GreaterOrEqual:
                    return ">=";
                case DataWhereFilterOperator.Less:
                    return "<";
                case DataWhereFilterOperator.LessOrEqual:
                    return "<=";
                case DataWhereFilterOperator.NotEqual:
                    // "!=" is used rather than the standard "<>". The target database must accept
                    // it.
                    return "!=";
                default:
                    // An unmapped operator yields an empty string, which places the field name
                    // directly against the value.
                    return String.Empty;
            }
        }

        #endregion
    }
}
