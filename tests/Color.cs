namespace MzDataAccessTests
{
    /// <summary>
    /// Enum dos testes (no topo do namespace, como pede o DataHelper.DatabaseStringToEnumType)
    /// </summary>
    public enum Color
    {
        Red,
        Blue,
    }
}
