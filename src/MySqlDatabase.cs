using System;

using MySqlConnector;

namespace MzDataAccess
{
    /// <summary>
    /// Classe que representa um banco de dados MySQL (ou MariaDB)
    /// </summary>
    public class MySqlDatabase : Database
    {
        #region Propriedades

        /// <summary>
        /// Porta padrão do MySQL
        /// </summary>
        private const int DefaultPort = 3306;

        private String userName;
        private String password;
        private String server;
        private String schema;
        private int port;

        #endregion

        #region Métodos de Database

        /// <summary>
        /// Inicializa o objeto e testa a conexão com o banco de dados
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="server">Server</param>
        /// <param name="schema">Schema</param>
        /// <param name="sid">SID (não usado pelo MySQL)</param>
        /// <param name="port">Port (0: porta padrão do MySQL)</param>
        /// <returns>True se a conexão abriu / false para erro</returns>
        public override bool Init(
            String userName,
            String password,
            String server,
            String schema = "",
            String sid = "",
            int port = 0)
        {
            this.userName = userName;
            this.password = password;
            this.server = server;
            this.schema = schema;
            this.port = port == 0 ? DefaultPort : port;

            try
            {
                using (MySqlConnection connection = new MySqlConnection(GetDatabaseConnectionString()))
                {
                    connection.Open();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Obtém o tipo de banco de dados
        /// </summary>
        /// <returns>DatabaseTypes.MySql</returns>
        public override DatabaseTypes GetDatabaseType()
        {
            return DatabaseTypes.MySql;
        }

        /// <summary>
        /// Obtém o nome do schema do banco de dados
        /// </summary>
        /// <returns>Schema passado ao Init</returns>
        public override String GetDatabaseSchemaName()
        {
            return schema;
        }

        /// <summary>
        /// Obtém a string de conexão com o banco de dados
        /// </summary>
        /// <returns>String de conexão do MySqlConnector</returns>
        public override String GetDatabaseConnectionString()
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = server;
            builder.Port = (uint)port;
            builder.Database = schema;
            builder.UserID = userName;
            builder.Password = password;
            return builder.ConnectionString;
        }

        #endregion
    }
}
