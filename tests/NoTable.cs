namespace MzDataAccessTests
{
    /// <summary>
    /// Objeto sem tabela no banco de dados
    /// </summary>
    public class NoTable
    {
        public int Id { get; set; }
        public bool Deleted { get; set; }
    }
}
