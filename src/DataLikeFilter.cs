using System;
using System.Collections.Generic;
using System.Linq;

// Referência dos tipos de filtros
using DataLikeFilterItemType = MzDataAccess.DataLikeFilter.DataLikeFilterItemType;
using DataLikeFilterOperator = MzDataAccess.DataLikeFilter.DataLikeFilterOperator;

namespace MzDataAccess
{
    /// <summary>
    /// Classe que representa um filtro de LIKE
    /// </summary>
    public class DataLikeFilter
    {
        #region Tipos do filtro

        /// <summary>
        /// Tipos de item do filtro
        /// </summary>
        public enum DataLikeFilterItemType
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
        public enum DataLikeFilterOperator
        {
            /// <summary>
            /// Contém
            /// </summary>
            Contains,

            /// <summary>
            /// Não contém
            /// </summary>
            NotContains,
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Itens do filtro
        /// </summary>
        public List<DataLikeFilterItem> FilterItens { get; set; }

        #endregion

        #region Construtores, Destrutores

        /// <summary>
        /// Construtor, inicializa os itens do filtro
        /// </summary>
        public DataLikeFilter()
        {
            // The list is created here, so AddFilterItem and GetSqlStatement never start on a null
            // list unless the setter replaces it.
            FilterItens = new List<DataLikeFilterItem>();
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
        public void AddFilterItem(DataLikeFilterItemType type, String fieldName, DataLikeFilterOperator comparasionOperator, Object value)
        {
            // Comandos de SQL do like
            DataLikeFilterItem filterItem = new DataLikeFilterItem(type, fieldName, comparasionOperator, value);

            // Adiciona comando SQL na lista de comandos SQL de filtro
            FilterItens.Add(filterItem);
        }

        #endregion

        #region SQL

        /// <summary>
        /// Obtém o comando SQL do filtro
        /// <returns>Comando SQL</returns>
        /// </summary>
        public string GetSqlStatement()
        {
            // An empty list produces an empty string. The caller must not emit a bare LIKE clause
            // in that case.
            string sqlString = String.Empty;
            // The first item is matched by reference. Its Type is ignored, because it has nothing
            // before it to join.
            DataLikeFilterItem firstItem = null;

            // Pega o primeiro item
            if(FilterItens.Count > 0)
                firstItem = FilterItens.First();

            // Primeiro loop que adiciona a sqlString
            foreach (DataLikeFilterItem filterItem in FilterItens)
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
                    if (filterItem.Type == DataLikeFilter.DataLikeFilterItemType.AndFilterItem)
                        sqlString = sqlString + " AND " + filterItem.GetSqlStatement();
                    else
                        sqlString = sqlString + " OR " + filterItem.GetSqlStatement();
                }
            }

            // The result has no WHERE keyword. For example, Contains x followed by Or NotContains
            // y gives "F1 LIKE '%x%' OR F2 NOT LIKE '%y%'".
            return sqlString;
        }

        #endregion
    }
}
