/*
 * Runs one MySqlData<Contact> through every CRUD call against the local database and prints each
 * result. It creates three contacts, then reads and updates the second. It lists the friends with
 * filtering and paging, toggles the logical delete on the first, and finally deletes all three
 * physically. Init must succeed first, because it stores the credentials that each later call uses
 * to build the connection string for its own connection.
 */
using System;
using System.Collections.Generic;

using MzDataAccess;

using DataLikeFilterItemType = MzDataAccess.DataLikeFilter.DataLikeFilterItemType;
using DataLikeFilterOperator = MzDataAccess.DataLikeFilter.DataLikeFilterOperator;
using DataOrderByFilterDirection = MzDataAccess.DataOrderByFilter.DataOrderByFilterDirection;
using DataWhereFilterItemType = MzDataAccess.DataWhereFilter.DataWhereFilterItemType;
using DataWhereFilterOperator = MzDataAccess.DataWhereFilter.DataWhereFilterOperator;

namespace MzDataAccessExample
{
    /// <summary>
    /// Exemplo do MzDataAccess: o CRUD da tabela Contact no banco de dados de db/start.sh
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            MySqlDatabase database = new MySqlDatabase();
            // Init returns false instead of throwing when its test connection fails, so the demo
            // stops here rather than letting every later call fall back to -1 or null.
            if (!database.Init("mzdataaccess", "mzdataaccess", "localhost", "mzdataaccess"))
            {
                Console.WriteLine("Não foi possível conectar ao banco de dados (rode db/start.sh)");
                return;
            }
            MySqlData<Contact> contacts = new MySqlData<Contact>(database);

            // Create
            List<int> ids = new List<int>();
            // Create returns the Id generated by AUTO_INCREMENT, or -1 on error, and the Get,
            // MarkDeleted and Delete calls below use that value.
            ids.Add(contacts.Create(new Contact { Name = "Ana", Favorite = true, Kind = ContactKind.Friend, CreatedAt = DateTime.Now }));
            ids.Add(contacts.Create(new Contact { Name = "Bruno", Kind = ContactKind.Work, CreatedAt = DateTime.Now }));
            ids.Add(contacts.Create(new Contact { Name = "Carla", Kind = ContactKind.Friend, CreatedAt = DateTime.Now }));
            Console.WriteLine("Create: " + String.Join(", ", ids));

            // Get, Update
            Contact contact = contacts.Get(ids[1]);
            Console.WriteLine("Get: " + contact);
            contact.Kind = ContactKind.Friend;
            // Update writes every field except Id and returns the number of affected rows. The
            // second Get shows that Kind is now stored as Friend.
            Console.WriteLine("Update: " + contacts.Update(contact.Id, contact) + " -> " + contacts.Get(contact.Id));

            // List: amigos com "a" no nome, por nome decrescente, a partir do primeiro, dois por página
            DataWhereFilter where = new DataWhereFilter();
            where.AddFilterItem(DataWhereFilterItemType.AndFilterItem, "Kind", DataWhereFilterOperator.Equal, ContactKind.Friend);
            DataLikeFilter like = new DataLikeFilter();
            like.AddFilterItem(DataLikeFilterItemType.AndFilterItem, "Name", DataLikeFilterOperator.Contains, "a");
            DataOrderByFilter orderBy = new DataOrderByFilter();
            orderBy.AddFilterItem("Name", DataOrderByFilterDirection.Descending);
            // The where and like filters become two parenthesized conditions joined by AND,
            // followed by ORDER BY Name DESC and LIMIT 0, 2, so at most two contacts are printed.
            Console.WriteLine("List: " + String.Join("; ", contacts.List(where, like, orderBy, 0, 2)));

            // MarkDeleted, GetRecordCount, MarkUndeleted
            Console.WriteLine("MarkDeleted: " + contacts.MarkDeleted(ids[0]));
            // This runs while the first contact is marked deleted, so the default count leaves it
            // out and the count with true includes it.
            Console.WriteLine("GetRecordCount: " + contacts.GetRecordCount() + " / com deletados: " + contacts.GetRecordCount(true));
            Console.WriteLine("MarkUndeleted: " + contacts.MarkUndeleted(ids[0]));

            // Delete
            foreach (int id in ids)
                Console.WriteLine("Delete " + id + ": " + contacts.Delete(id));
        }
    }
}
