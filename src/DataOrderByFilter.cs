using System;
using System.Collections.Generic;
using System.Linq;

// Referência dos tipos de filtros
using DataOrderByFilterDirection = MzDataAccess.DataOrderByFilter.DataOrderByFilterDirection;

namespace MzDataAccess
{
    /// <summary>
    /// Classe que representa um filtro de order-by (ordenação)
    /// </summary>
    public class DataOrderByFilter
    {
        #region Tipos de direção do filtro

        /// <summary>
        /// Tipos de direção do filtro
        /// </summary>
        public enum DataOrderByFilterDirection
        {
            /// <summary>
            /// Ascendente
            /// </summary>
            Ascending,

            /// <summary>
            /// Descendente
            /// </summary>
            Descending,
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Itens do filtro
        /// </summary>
        public List<DataOrderByFilterItem> FilterItens { get; set; }

        #endregion

        #region Construtores, Destrutores

        /// <summary>
        /// Construtor, inicializa os itens do filtro
        /// </summary>
        public DataOrderByFilter()
        {
            // The list is created here, so an empty filter yields an empty string rather than
            // failing.
            FilterItens = new List<DataOrderByFilterItem>();
        }

        #endregion

        #region Métodos de Filtro

        /// <summary>
        /// Adiciona um item de filtro (ADD)
        /// </summary>
        /// <param name="fieldName">Nome do campo</param>
        /// <param name="direction">Direção do filtro</param>
        public void AddFilterItem(String fieldName, DataOrderByFilterDirection direction)
        {
            // Item do filtro de order-by
            DataOrderByFilterItem filterItem = new DataOrderByFilterItem(fieldName, direction);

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
            // The list order is the sort priority. The first item is the primary sort key.
            string sqlString = String.Empty;
            // The last item is matched by reference. It is the only item written without a
            // trailing comma.
            DataOrderByFilterItem lastItem = null;

            // Pega o último item
            if (FilterItens.Count > 0)
                lastItem = FilterItens.Last();

            // Primeiro loop que adiciona a sqlString
            foreach (DataOrderByFilterItem filterItem in FilterItens)
            {
                // Último item?
                if (filterItem == lastItem)
                {
                    sqlString += filterItem.GetSqlStatement();
                }
                else
                {
                    // Items are joined by a comma with no space, for example "Name ASC,Id DESC".
                    sqlString = sqlString + filterItem.GetSqlStatement() + ",";
                }
            }

            // The result has no ORDER BY keyword, and it is empty when there are no items.
            return sqlString;
        }
        #endregion
    }
}
