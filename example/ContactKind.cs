namespace MzDataAccessExample
{
    /// <summary>
    /// Tipos de contato (no topo do namespace, como pede o DataHelper.DatabaseStringToEnumType)
    /// </summary>
    public enum ContactKind
    {
        Friend,
        Work,
    }
}
