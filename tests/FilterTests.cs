/*
 * Checks the SQL text that the three filter classes build. Values are inlined as literals, with
 * single quotes doubled, booleans written as 'T' or 'F', enums written as their
 * namespace-qualified name, and numbers left unquoted. Each item's And or Or type becomes the word
 * placed before that item, so the first item's type never appears in the output.
 */
using System.Globalization;
using MzDataAccess;
using Xunit;

using DataLikeFilterItemType = MzDataAccess.DataLikeFilter.DataLikeFilterItemType;
using DataLikeFilterOperator = MzDataAccess.DataLikeFilter.DataLikeFilterOperator;
using DataOrderByFilterDirection = MzDataAccess.DataOrderByFilter.DataOrderByFilterDirection;
using DataWhereFilterItemType = MzDataAccess.DataWhereFilter.DataWhereFilterItemType;
using DataWhereFilterOperator = MzDataAccess.DataWhereFilter.DataWhereFilterOperator;

namespace MzDataAccessTests
{
    public class FilterTests
    {
        [Fact]
        public void WhereJoinsItemsWithTheirOperatorsAndValues()
        {
            // With a comma as the current decimal separator, the expected "Price=1.5" shows that
            // decimals are written in SQL form regardless of culture.
            CultureInfo.CurrentCulture = new CultureInfo("") { NumberFormat = { NumberDecimalSeparator = "," } };
            DataWhereFilter filter = new DataWhereFilter();
            // This OrFilterItem type is dropped, because it would only decide the word placed
            // before the first item.
            filter.AddFilterItem(DataWhereFilterItemType.OrFilterItem, "Name", DataWhereFilterOperator.Equal, "O'Neil");
            filter.AddFilterItem(DataWhereFilterItemType.AndFilterItem, "Active", DataWhereFilterOperator.NotEqual, true);
            filter.AddFilterItem(DataWhereFilterItemType.OrFilterItem, "Color", DataWhereFilterOperator.Greater, Color.Blue);
            filter.AddFilterItem(DataWhereFilterItemType.AndFilterItem, "Id", DataWhereFilterOperator.GreaterOrEqual, 1);
            filter.AddFilterItem(DataWhereFilterItemType.AndFilterItem, "Id", DataWhereFilterOperator.Less, 9);
            filter.AddFilterItem(DataWhereFilterItemType.OrFilterItem, "Id", DataWhereFilterOperator.LessOrEqual, 5);
            filter.AddFilterItem(DataWhereFilterItemType.AndFilterItem, "Price", DataWhereFilterOperator.Equal, 1.5m);

            // Item by item, true becomes 'T', Color.Blue becomes 'MzDataAccessTests.Color:Blue',
            // and the quote in O'Neil is doubled.
            Assert.Equal("Name='O''Neil' AND Active!='T' OR Color>'MzDataAccessTests.Color:Blue' AND Id>=1 AND Id<9 OR Id<=5 AND Price=1.5",
                filter.GetSqlStatement());
        }

        [Fact]
        public void LikeJoinsContainsAndNotContains()
        {
            DataLikeFilter filter = new DataLikeFilter();
            filter.AddFilterItem(DataLikeFilterItemType.OrFilterItem, "Name", DataLikeFilterOperator.Contains, "an");
            filter.AddFilterItem(DataLikeFilterItemType.AndFilterItem, "Name", DataLikeFilterOperator.NotContains, "d'a");
            // Non-string values are converted the same way as in the where filter, so false is
            // searched for as %F%.
            filter.AddFilterItem(DataLikeFilterItemType.OrFilterItem, "Active", DataLikeFilterOperator.Contains, false);

            // Each value is wrapped in % on both sides, which gives the match anywhere in the
            // column.
            Assert.Equal("Name LIKE '%an%' AND Name NOT LIKE '%d''a%' OR Active LIKE '%F%'", filter.GetSqlStatement());
        }

        [Fact]
        public void OrderByJoinsItemsWithCommas()
        {
            DataOrderByFilter filter = new DataOrderByFilter();
            filter.AddFilterItem("Name", DataOrderByFilterDirection.Ascending);
            filter.AddFilterItem("Id", DataOrderByFilterDirection.Descending);

            // Items are joined by a comma with no space. An empty filter yields an empty string,
            // which is why List checks FilterItens.Count before appending ORDER BY.
            Assert.Equal("Name ASC,Id DESC", filter.GetSqlStatement());
            Assert.Equal(string.Empty, new DataOrderByFilter().GetSqlStatement());
        }
    }
}
