/*
 * Exercises MySqlData<Item> against a live MySQL server on localhost. xUnit creates a new instance
 * of this class for every test, so the constructor rebuilds an empty Item table before each one.
 * Deleted and Active are CHAR(1) columns to hold the T/F strings, and Color is text to hold the
 * qualified enum name. The tests cover the CRUD round trip, filtered and paged listing, and the
 * null or -1 results on error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using MzDataAccess;
using Xunit;

using DataLikeFilterItemType = MzDataAccess.DataLikeFilter.DataLikeFilterItemType;
using DataLikeFilterOperator = MzDataAccess.DataLikeFilter.DataLikeFilterOperator;
using DataOrderByFilterDirection = MzDataAccess.DataOrderByFilter.DataOrderByFilterDirection;
using DataWhereFilterItemType = MzDataAccess.DataWhereFilter.DataWhereFilterItemType;
using DataWhereFilterOperator = MzDataAccess.DataWhereFilter.DataWhereFilterOperator;

namespace MzDataAccessTests
{
    public class MySqlDataTests
    {
        private readonly MySqlDatabase database = new MySqlDatabase();
        private readonly MySqlData<Item> data;

        public MySqlDataTests()
        {
            // Failing here stops the test at setup instead of later, where the failure would only
            // show as -1 or null results.
            Assert.True(database.Init("mzdataaccess", "mzdataaccess", "localhost", "mzdataaccess"));
            data = new MySqlData<Item>(database);

            // Cada teste começa com a tabela Item vazia
            using (MySqlConnection connection = new MySqlConnection(database.GetDatabaseConnectionString()))
            {
                connection.Open();
                // Dropping and recreating the table clears the rows and also restarts
                // AUTO_INCREMENT.
                new MySqlCommand("DROP TABLE IF EXISTS Item; CREATE TABLE Item (Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, " +
                    "Deleted CHAR(1) NOT NULL, Name VARCHAR(100), Active CHAR(1) NOT NULL, Color VARCHAR(100), Created DATETIME)", connection).ExecuteNonQuery();
            }
        }

        [Fact]
        public void CrudRoundTrip()
        {
            DateTime created = new DateTime(2026, 1, 2, 3, 4, 5);
            int id = data.Create(new Item { Name = "Ana", Active = true, Color = Color.Blue, Created = created });
            // Bia keeps Active false and Color at its first member, so they are stored as "F" and
            // the qualified name of Red.
            int otherId = data.Create(new Item { Name = "Bia" });
            Assert.True(id > 0);
            Assert.NotEqual(id, otherId);

            Item item = data.Get(id);
            // created has no fractional seconds, so it comes back from the DATETIME column
            // unchanged and the tuple comparison holds.
            Assert.Equal((id, "Ana", true, Color.Blue, created, false), (item.Id, item.Name, item.Active, item.Color, item.Created, item.Deleted));

            item.Name = "Ana Maria";
            item.Active = false;
            Assert.Equal(1, data.Update(id, item));
            item = data.Get(id);
            Assert.Equal(("Ana Maria", false), (item.Name, item.Active));
            // Update's WHERE Id limits the change to one row, so the other item keeps its name.
            Assert.Equal("Bia", data.Get(otherId).Name);

            Assert.Equal(1, data.MarkDeleted(id));
            Assert.True(data.Get(id).Deleted);
            // GetRecordCount() counts only rows whose Deleted is "F", so the marked item drops
            // out: 1 of 2.
            Assert.Equal(1, data.GetRecordCount());
            Assert.Equal(2, data.GetRecordCount(true));
            Assert.Equal(1, data.MarkUndeleted(id));
            Assert.Equal(2, data.GetRecordCount());

            Assert.Equal(1, data.Delete(id));
            Assert.Null(data.Get(id));
            Assert.Equal(1, data.GetRecordCount(true));
        }

        [Fact]
        public void ListFiltersOrdersAndPages()
        {
            // The three-letter names Ana, Bia and Edu get Blue, while Caio and Dani get Red.
            foreach (string name in new[] { "Ana", "Bia", "Caio", "Dani", "Edu" })
                data.Create(new Item { Name = name, Color = name.Length == 3 ? Color.Blue : Color.Red });

            DataWhereFilter where = new DataWhereFilter();
            where.AddFilterItem(DataWhereFilterItemType.AndFilterItem, "Color", DataWhereFilterOperator.Equal, Color.Blue);
            where.AddFilterItem(DataWhereFilterItemType.OrFilterItem, "Name", DataWhereFilterOperator.Equal, "Dani");
            DataLikeFilter like = new DataLikeFilter();
            like.AddFilterItem(DataLikeFilterItemType.AndFilterItem, "Name", DataLikeFilterOperator.NotContains, "u");
            DataOrderByFilter orderBy = new DataOrderByFilter();
            orderBy.AddFilterItem("Name", DataOrderByFilterDirection.Descending);

            Func<List<Item>, string> names = items => string.Join(",", items.Select(item => item.Name));
            // The where filter keeps Ana, Bia and Edu for Blue plus Dani by name. The like filter
            // removes Edu for containing "u", and the descending order gives Dani,Bia,Ana.
            Assert.Equal("Dani,Bia,Ana", names(data.List(where, like, orderBy)));
            // Offset 1 with a page size of 1 skips Dani and returns only Bia.
            Assert.Equal("Bia", names(data.List(where, like, orderBy, 1, 1)));
            // With no filters the query has no WHERE or ORDER BY, and the test expects the rows in
            // insertion order.
            Assert.Equal("Ana,Bia,Caio,Dani,Edu", names(data.List()));
        }

        [Fact]
        public void ErrorsGiveNullOrMinusOne()
        {
            // A missing Id gives null because Get takes the first row of an empty result, not
            // because an error occurred.
            Assert.Null(data.Get(12345));
            // NoTable has no table, so the INSERT throws inside Execute and Create returns its -1
            // error result.
            Assert.Equal(-1, new MySqlData<NoTable>(database).Create(new NoTable()));
        }
    }
}
