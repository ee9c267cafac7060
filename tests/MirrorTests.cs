/*
 * Checks how an object is mirrored onto a table. The table name comes from the class, with an
 * optional schema prefix, and the fields follow the declaration order, with values converted to
 * database strings.
 */
using System.Linq;
using MzDataAccess;
using Xunit;

namespace MzDataAccessTests
{
    public class MirrorTests
    {
        [Fact]
        public void MirrorMapsTableAndFields()
        {
            Item item = new Item { Id = 3, Name = "Ana", Active = true, Color = Color.Blue };

            Assert.Equal("Item", new ObjectToDatabaseTableMirror(item).TableName);
            ObjectToDatabaseTableMirror mirror = new ObjectToDatabaseTableMirror(item, "mzdataaccess");
            Assert.Equal("mzdataaccess.Item", mirror.TableName);
            Assert.Equal(new[] { "Id", "Deleted", "Name", "Active", "Color", "Created" }, mirror.TableFieldList.Select(field => field.FieldName));
            // Only the first five values are compared. Here the false Deleted becomes "F" and the
            // true Active becomes "T".
            Assert.Equal(new object[] { 3, "F", "Ana", "T", "MzDataAccessTests.Color:Blue" }, mirror.TableFieldList.Take(5).Select(field => field.FieldValue));
        }

        [Fact]
        public void EnumDatabaseStringConvertsBack()
        {
            Assert.Equal(Color.Blue, DataHelper.DatabaseStringToEnumType(DataHelper.EnumTypeToDatabaseString(Color.Blue)));
            // The enum converts back only from the full namespace-qualified form with the colon. A
            // bare name or one without the namespace gives null.
            Assert.Null(DataHelper.DatabaseStringToEnumType("Blue"));
            Assert.Null(DataHelper.DatabaseStringToEnumType("Color:Blue"));
        }
    }
}
