using System;
using System.Collections.Generic;
using System.Linq;

// Referência dos tipos de filtros
using DataWhereFilterItemType = MzDataAccess.DataWhereFilter.DataWhereFilterItemType;
using DataWhereFilterOperator = MzDataAccess.DataWhereFilter.DataWhereFilterOperator;

namespace MzDataAccess
{
    /// <summary>
    /// Classe que representa um filtro de where
    /// </summary>
    public class DataWhereFilter
    {
        #region Tipos do filtro

        /// <summary>
        /// Tipos de item do filtro
        /// </summary>
        public enum DataWhereFilterItemType
        {
            /// <summary>
            /// Item combinado com AND
            /// </summary>
            AndFilterItem,

            /// <summary>
            /// Item combinado com OR
            /// </summary>
            OrFilterItem,
        }

        /// <summary>
        /// Operadores de comparação do filtro
        /// </summary>
        public enum DataWhereFilterOperator
        {
            /// <summary>
            /// Igual
            /// </summary>
            Equal,

            /// <summary>
            /// Diferente
            /// </summary>
            NotEqual,

            /// <summary>
            /// Maior
            /// </summary>
            Greater,

            /// <summary>
            /// Maior ou igual
            /// </summary>
            GreaterOrEqual,

            /// <summary>
            /// Menor
            /// </summary>
            Less,

            /// <summary>
            /// Menor ou igual
            /// </summary>
            LessOrEqual,
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Itens do filtro
        /// </summary>
        public List<DataWhereFilterItem> FilterItens { get; set; }

        #endregion

        #region Construtores, Destrutores

        /// <summary>
        /// Construtor, inicializa os itens do filtro
        /// </summary>
        public DataWhereFilter()
        {
            // The list is created here, so an empty filter yields an empty string rather than
            // failing.
            FilterItens = new List<DataWhereFilterItem>();
        }
        #endregion

        #region Métodos de Filtro

        /// <summary>
        /// Adiciona um item de filtro (ADD)
        /// </summary>
        /// <param name="type">Tipo do item do filtro</param>
        /// <param name="fieldName">Nome do campo</param>
        /// <param name="comparasionOperator">Operador de comparação do filtro</param>
        /// <param name="value">Valor do filtro</param>
        public void AddFilterItem(DataWhereFilterItemType type, String fieldName, DataWhereFilterOperator comparasionOperator, Object value)
        {
            // Items are kept in insertion order, and that order decides how the AND and OR
            // connectors chain.
            DataWhereFilterItem whereItem = new DataWhereFilterItem(type, fieldName, comparasionOperator, value);

            // Add a lista
            FilterItens.Add(whereItem);
        }

        #endregion

        #region SQL

        /// <summary>
        /// Obtém o comando SQL do filtro
        /// <returns>Comando SQL</returns>
        /// </summary>
        public string GetSqlStatement()
        {
            // An empty list produces an empty string. The caller must not emit a bare WHERE in
            // that case.
            string sqlString = String.Empty;
            // The first item is matched by reference. Its Type is ignored, because it has nothing
            // before it to join.
            DataWhereFilterItem firstItem = null;

            // Pega o primeiro item
            if(FilterItens.Count > 0)
                firstItem = FilterItens.First();

            // Primeiro loop que adiciona a sqlString
            foreach (DataWhereFilterItem filterItem in FilterItens)
            {
                // Primeiro item?
                if (filterItem == firstItem)
                {
                    // No parentheses are added. SQL precedence therefore applies, so A OR B AND C
                    // means A OR (B AND C).
                    sqlString += filterItem.GetSqlStatement();
                }
                else
                {
                    // Ands e ors
                    if (filterItem.Type == DataWhereFilter.DataWhereFilterItemType.AndFilterItem)
                        sqlString = sqlString + " AND " + filterItem.GetSqlStatement();
                    else
                        sqlString = sqlString + " OR " + filterItem.GetSqlStatement();
                }
            }

            // The result has no WHERE keyword. For example, Age GreaterOrEqual 18 followed by Or
            // Name Equal "x" gives "Age>=18 OR Name='x'".
            return sqlString;
        }

        #endregion
    }
}
