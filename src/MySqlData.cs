using System;
using System.Collections.Generic;
using System.Linq;

using MySqlConnector;

namespace MzDataAccess
{
    /// <summary>
    /// Classe genérica que implementa o CRUD de uma tabela em um banco de dados MySQL (ou MariaDB)
    /// </summary>
    /// <typeparam name="T">Objeto que se encaixa na tabela (int Id AUTO_INCREMENT e bool Deleted)</typeparam>
    public class MySqlData<T> : Data<T> where T : class, new()
    {
        #region Propriedades

        /// <summary>
        /// Banco de dados da tabela
        /// </summary>
        private Database database;

        #endregion

        #region Construtores, Destrutores

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="database">Banco de dados (já inicializado) da tabela</param>
        public MySqlData(Database database)
        {
            this.database = database;
        }

        #endregion

        #region CRUD

        /// <summary>
        /// Create (insert into database)
        /// </summary>
        /// <param name="dataObject">Data object (Id 0: o AUTO_INCREMENT numera a linha)</param>
        /// <returns>Identificador inserido no banco de dados / -1 se algum erro ocorreu</returns>
        public override int Create(T dataObject)
        {
            ObjectToDatabaseTableMirror mirror = GetTableMirror(dataObject);
            List<ObjectToDatabaseTableFieldMirror> fields = mirror.TableFieldList;
            String sql = "INSERT INTO " + mirror.TableName +
                " (" + String.Join(", ", fields.Select(field => field.FieldName)) + ")" +
                " VALUES (" + String.Join(", ", fields.Select((field, index) => "@p" + index)) + ")";

            return Execute(sql, fields.Select(field => field.FieldValue).ToArray(), command =>
            {
                command.ExecuteNonQuery();
                return (int)command.LastInsertedId;
            }, -1);
        }

        /// <summary>
        /// Delete (logically)
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <returns>Linhas afetadas / -1 se algum erro ocorreu</returns>
        public override int MarkDeleted(int id)
        {
            return SetDeleted(id, true);
        }

        /// <summary>
        /// Undelete (logically)
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <returns>Linhas afetadas / -1 se algum erro ocorreu</returns>
        public override int MarkUndeleted(int id)
        {
            return SetDeleted(id, false);
        }

        /// <summary>
        /// Delete (physically - row is physically deleted from database)
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <returns>Linhas afetadas / -1 se algum erro ocorreu</returns>
        public override int Delete(int id)
        {
            String sql = "DELETE FROM " + GetTableMirror(new T()).TableName + " WHERE Id = @p0";
            return Execute(sql, new Object[] { id }, command => command.ExecuteNonQuery(), -1);
        }

        /// <summary>
        /// Update (todos os campos menos o Id)
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <param name="dataObject">Data object</param>
        /// <returns>Linhas afetadas / -1 se algum erro ocorreu</returns>
        public override int Update(int id, T dataObject)
        {
            ObjectToDatabaseTableMirror mirror = GetTableMirror(dataObject);
            List<ObjectToDatabaseTableFieldMirror> fields = mirror.TableFieldList.Where(field => field.FieldName != "Id").ToList();
            String sql = "UPDATE " + mirror.TableName +
                " SET " + String.Join(", ", fields.Select((field, index) => field.FieldName + " = @p" + index)) +
                " WHERE Id = @p" + fields.Count;

            Object[] values = fields.Select(field => field.FieldValue).Concat(new Object[] { id }).ToArray();
            return Execute(sql, values, command => command.ExecuteNonQuery(), -1);
        }

        /// <summary>
        /// Get
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <returns>Data object / null se não existe ou se algum erro ocorreu</returns>
        public override T Get(int id)
        {
            ObjectToDatabaseTableMirror mirror = GetTableMirror(new T());
            String sql = "SELECT * FROM " + mirror.TableName + " WHERE Id = @p0";
            return Execute(sql, new Object[] { id }, command => ReadObjects(command, mirror).FirstOrDefault(), null);
        }

        /// <summary>
        /// List
        /// </summary>
        /// <param name="whereFilter">Filtros de WHERE</param>
        /// <param name="likeFilter">Filtros de LIKE</param>
        /// <param name="orderByFilter">Filtros de ORDER BY</param>
        /// <param name="initialRecord">Primeiro registro (Mínimo: 0 / Padrão: 0)</param>
        /// <param name="numRecords">Número de registros a serem retornados (Mínimo: 1 / Padrão: maior número inteiro)</param>
        /// <returns>Lista de objetos / null se algum erro ocorreu</returns>
        public override List<T> List(DataWhereFilter whereFilter = null, DataLikeFilter likeFilter = null, DataOrderByFilter orderByFilter = null, int initialRecord = -1, int numRecords = -1)
        {
            ObjectToDatabaseTableMirror mirror = GetTableMirror(new T());

            // Condições de WHERE e LIKE
            List<String> conditions = new List<String>();
            if (whereFilter != null && whereFilter.FilterItens.Count > 0)
                conditions.Add("(" + whereFilter.GetSqlStatement() + ")");
            if (likeFilter != null && likeFilter.FilterItens.Count > 0)
                conditions.Add("(" + likeFilter.GetSqlStatement() + ")");

            String sql = "SELECT * FROM " + mirror.TableName;
            if (conditions.Count > 0)
                sql += " WHERE " + String.Join(" AND ", conditions);
            if (orderByFilter != null && orderByFilter.FilterItens.Count > 0)
                sql += " ORDER BY " + orderByFilter.GetSqlStatement();
            sql += " LIMIT @p0, @p1";

            // Paginação
            Object[] values = new Object[] { Math.Max(initialRecord, 0), numRecords < 1 ? int.MaxValue : numRecords };
            return Execute(sql, values, command => ReadObjects(command, mirror), null);
        }

        /// <summary>
        /// GetRecordCount
        /// </summary>
        /// <param name="includeDeleted">Incluir marcados como deletados?</param>
        /// <returns>Número de registros / -1 se algum erro ocorreu</returns>
        public override int GetRecordCount(bool includeDeleted = false)
        {
            String sql = "SELECT COUNT(*) FROM " + GetTableMirror(new T()).TableName;
            if (!includeDeleted)
                sql += " WHERE Deleted = @p0";

            Object[] values = new Object[] { DataHelper.BoolTypeToDatabaseString(false) };
            return Execute(sql, values, command => Convert.ToInt32(command.ExecuteScalar()), -1);
        }

        #endregion

        #region Métodos auxiliares de SQL

        /// <summary>
        /// Obtém o mirror da tabela de um objeto, no schema do banco de dados
        /// </summary>
        /// <param name="dataObject">Data object</param>
        /// <returns>Mirror da tabela</returns>
        private ObjectToDatabaseTableMirror GetTableMirror(T dataObject)
        {
            return new ObjectToDatabaseTableMirror(dataObject, database.GetDatabaseSchemaName());
        }

        /// <summary>
        /// Marca (ou desmarca) um registro como deletado
        /// </summary>
        /// <param name="id">Data object id</param>
        /// <param name="deleted">Deletado?</param>
        /// <returns>Linhas afetadas / -1 se algum erro ocorreu</returns>
        private int SetDeleted(int id, bool deleted)
        {
            String sql = "UPDATE " + GetTableMirror(new T()).TableName + " SET Deleted = @p0 WHERE Id = @p1";
            return Execute(sql, new Object[] { DataHelper.BoolTypeToDatabaseString(deleted), id }, command => command.ExecuteNonQuery(), -1);
        }

        /// <summary>
        /// Executa um comando SQL em uma conexão própria, com os valores como parâmetros @p0, @p1...
        /// </summary>
        /// <param name="sql">Comando SQL</param>
        /// <param name="values">Valores dos parâmetros</param>
        /// <param name="run">Execução do comando</param>
        /// <param name="errorResult">Resultado se algum erro ocorreu</param>
        /// <returns>Resultado da execução</returns>
        private TResult Execute<TResult>(String sql, Object[] values, Func<MySqlCommand, TResult> run, TResult errorResult)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(database.GetDatabaseConnectionString()))
                using (MySqlCommand command = new MySqlCommand(sql, connection))
                {
                    connection.Open();
                    for (int index = 0; index < values.Length; index++)
                        command.Parameters.AddWithValue("@p" + index, values[index]);
                    return run(command);
                }
            }
            catch (Exception)
            {
                return errorResult;
            }
        }

        /// <summary>
        /// Lê as linhas do resultado do comando, cada uma em um novo objeto
        /// </summary>
        /// <param name="command">Comando SQL</param>
        /// <param name="mirror">Mirror da tabela</param>
        /// <returns>Lista de objetos</returns>
        private static List<T> ReadObjects(MySqlCommand command, ObjectToDatabaseTableMirror mirror)
        {
            List<T> dataObjects = new List<T>();
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    T dataObject = new T();
                    foreach (ObjectToDatabaseTableFieldMirror field in mirror.TableFieldList)
                    {
                        // Nulo: a propriedade fica como está
                        Object value = reader[field.FieldName];
                        if (value is DBNull)
                            continue;

                        if (field.CType == typeof(Boolean))
                            value = DataHelper.DatabaseStringToBoolType(value.ToString());
                        else if (field.CType.IsEnum)
                            value = DataHelper.DatabaseStringToEnumType(value.ToString());
                        else
                            value = Convert.ChangeType(value, field.CType);

                        typeof(T).GetProperty(field.FieldName).SetValue(dataObject, value, null);
                    }
                    dataObjects.Add(dataObject);
                }
            }
            return dataObjects;
        }

        #endregion
    }
}
