/*
 * Data object that MySqlData maps onto a Contact table. Id is left 0 so AUTO_INCREMENT numbers the
 * row on Create, and Deleted is the flag that MarkDeleted sets and MarkUndeleted clears.
 */
using System;

namespace MzDataAccessExample
{
    /// <summary>
    /// Contato, mapeado na tabela Contact de db/schema.sql
    /// </summary>
    public class Contact
    {
        public int Id { get; set; }
        public bool Deleted { get; set; }
        public String Name { get; set; }
        public bool Favorite { get; set; }
        public ContactKind Kind { get; set; }
        public DateTime CreatedAt { get; set; }

        public override String ToString()
        {
            // Favorite and Deleted are shown only when true, so a contact that is neither prints
            // as "2 Bruno (Work, <CreatedAt>)".
            return Id + " " + Name + " (" + Kind + (Favorite ? ", favorito" : "") + ", " + CreatedAt + (Deleted ? ", deletado" : "") + ")";
        }
    }
}
