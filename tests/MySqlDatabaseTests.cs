/*
 * Checks MySqlDatabase.Init against a live server. Valid credentials connect and yield a
 * connection string with the given server, schema and user, while a wrong password makes Init
 * return false instead of throwing.
 */
using MzDataAccess;
using Xunit;

namespace MzDataAccessTests
{
    public class MySqlDatabaseTests
    {
        [Fact]
        public void InitConnectsToTheServer()
        {
            MySqlDatabase database = new MySqlDatabase();

            Assert.True(database.Init("mzdataaccess", "mzdataaccess", "localhost", "mzdataaccess"));
            string connectionString = database.GetDatabaseConnectionString();
            Assert.Contains("Server=localhost", connectionString);
            Assert.Contains("Database=mzdataaccess", connectionString);
            Assert.Contains("User ID=mzdataaccess", connectionString);
        }

        [Fact]
        public void InitWithWrongPasswordFails()
        {
            Assert.False(new MySqlDatabase().Init("mzdataaccess", "wrong", "localhost", "mzdataaccess"));
        }
    }
}
