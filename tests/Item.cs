using System;

namespace MzDataAccessTests
{
    /// <summary>
    /// Objeto dos testes, mapeado na tabela Item
    /// </summary>
    public class Item
    {
        public int Id { get; set; }
        public bool Deleted { get; set; }
        public String Name { get; set; }
        public bool Active { get; set; }
        public Color Color { get; set; }
        public DateTime Created { get; set; }
    }
}
