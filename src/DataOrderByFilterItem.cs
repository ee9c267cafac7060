using System;

// Referência dos tipos de filtros
using DataOrderByFilterDirection = MzDataAccess.DataOrderByFilter.DataOrderByFilterDirection;

namespace MzDataAccess
{
    /// <summary>
    /// Classe que representa um item de filtro de order-by
    /// </summary>
    public class DataOrderByFilterItem
    {
        #region Propriedades

        /// <summary>
        /// Nome do campo
        /// </summary>
        public String FieldName { get; set; }

        /// <summary>
        /// Direção do filtro de order-by
        /// </summary>
        public DataOrderByFilterDirection Direction { get; set; }

        #endregion

        #region Construtores, Destrutores

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="fieldName">Nome do campo</param>
        /// <param name="direction">Direção do filtro de order-by</param>
        public DataOrderByFilterItem(String fieldName, DataOrderByFilterDirection direction)
        {
            // Inicializa as propriedades
            FieldName = fieldName;
            // Direction only distinguishes Ascending from everything else.
            Direction = direction;
        }

        #endregion

        #region SQL

        /// <summary>
        /// Obtém o comando SQL do filtro
        /// </summary>
        /// <returns>Comando SQL</returns>
        public string GetSqlStatement()
        {
            // Any value other than Ascending, including an out-of-range cast, produces DESC. The
            // output contains no ORDER BY keyword.
            if (Direction == DataOrderByFilterDirection.Ascending)
                return FieldName + " ASC";
            else
                return FieldName + " DESC";
        }

        #endregion
    }
}
