namespace Lanmerio.Common.Recommendations.Models
{
    /// <summary>
    /// UpdateExisting keeps a block's previous products when its new load fails; ReplaceExisting
    /// clears all blocks before loading.
    /// </summary>
    public enum RefreshMode
    {
        UpdateExisting,
        ReplaceExisting
    }
}
