namespace Bravetec
{
    /// <summary>
    /// Kinds of alliance building, as ScUnionBuildingData.type gives them.
    /// </summary>
    public enum UnionBuildingType
    {
        Mine = 1,
    }
}
