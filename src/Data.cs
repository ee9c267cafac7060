using System.Collections.Generic;
using System.Linq;

namespace MzDataAccess
{
    /// <summary>
    /// Classe genérica que representa uma tabela e todos os seus métodos (CRUD)
    /// </summary>
    /// <typeparam name="T">Objeto que se encaixa na tabela</typeparam>
    public abstract class Data<T> where T : class, new()
    {
        #region CRUD

        /// <summary>
        /// Create (insert into database)
        /// </summary>
        /// <param name="dataObject">Data object</param>
        /// <returns>Identificador inserido no banco de dados / menor que 0 se algum erro ocorreu</returns>
        public abstract int Create(T dataObject);

        /// <summary>
        /// Delete (logically)
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <returns>Menor que 0 se algum erro ocorreu</returns>
        public abstract int MarkDeleted(int id);

        /// <summary>
        /// Undelete (logically)
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <returns>Menor que 0 se algum erro ocorreu</returns>
        public abstract int MarkUndeleted(int id);

        /// <summary>
        /// Delete (physically - row is physically deleted from database)
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <returns>Menor que 0 se algum erro ocorreu</returns>
        public abstract int Delete(int id);

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <param name="dataObject">Data object</param>
        /// <returns>Menor que 0 se algum erro ocorreu</returns>
        public abstract int Update(int id, T dataObject);

        /// <summary>
        /// Get
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <returns>Data object / null se algum erro ocorreu</returns>
        public abstract T Get(int id);

        /// <summary>
        /// List
        /// </summary>
        /// <param name="whereFilter">Filtros de WHERE</param>
        /// <param name="likeFilter">Filtros de LIKE</param>
        /// <param name="orderByFilter">Filtros de ORDER BY</param>
        /// <param name="initialRecord">Primeiro registro (Mínimo: 0 / Padrão: 0)</param>
        /// <param name="numRecords">Número de registros a serem retornados (Mínimo: 1 / Padrão: maior número inteiro)</param>
        /// <returns>Lista de objetos</returns>
        public abstract List<T> List(DataWhereFilter whereFilter = null, DataLikeFilter likeFilter = null, DataOrderByFilter orderByFilter = null, int initialRecord = -1, int numRecords = -1);

        /// <summary>
        /// GetRecordCount
        /// </summary>
        /// <param name="includeDeleted">Incluir marcados como deletados?</param>
        public abstract int GetRecordCount(bool includeDeleted = false);

        #endregion
    }
}
