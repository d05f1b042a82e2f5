namespace Lanmerio.Common.InfoPages
{
    /// <summary>
    /// Employees of the shop get their own set of questions.
    /// </summary>
    public enum FAQType
    {
        Default,
        Employees
    }
}
