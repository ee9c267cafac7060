using System;

namespace MzDataAccess
{
    /// <summary>
    /// Classe abstrata que representa um banco de dados genérico
    /// </summary>
    public abstract class Database
    {
        #region Tipos de Banco de Dados

        /// <summary>
        /// Tipos de bancos de dados suportados pelo Database
        /// </summary>
        public enum DatabaseTypes
        {
            /// <summary>
            /// Nenhum banco de dados
            /// </summary>
            None,

            /// <summary>
            /// Banco de dados do Oracle
            /// </summary>
            Oracle,

            /// <summary>
            /// Banco de dados do SQL Server
            /// </summary>
            SqlServer,
            
            /// <summary>
            /// Banco de dados do MySQL
            /// </summary>
            MySql,
        }

        #endregion

        #region Métodos Abstratos

        /// <summary>
        /// Inicializa o objeto
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="server">Server</param>
        /// <param name="schema">Schema</param>
        /// <param name="sid">SID (necessário para bancos de dados Oracle)</param>
        /// <param name="port">Port</param>
        /// <returns>True para sucesso / false para erro</returns>
        public abstract bool Init(
            String userName, 
            String password, 
            String server, 
            String schema = "", 
            String sid = "",
            int port = 0);

        /// <summary>
        /// Obtém o tipo de banco de dados
        /// </summary>
        /// <returns>Tipo de Banco de Dados</returns>
        public abstract DatabaseTypes GetDatabaseType();

        /// <summary>
        /// Obtém o nome do schema do banco de dados
        /// </summary>
        /// <returns>Nome do schema</returns>
        public abstract String GetDatabaseSchemaName();

        /// <summary>
        /// Obtém a string de conexão com o banco de dados
        /// </summary>
        /// <returns>String de conexão</returns>
        public abstract String GetDatabaseConnectionString();

        #endregion
    }
}
