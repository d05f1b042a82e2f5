namespace Lanmerio.Common.DynamicFeedback
{
    /// <summary>
    /// The kind of a date field of the feedback form.
    /// </summary>
    public enum FieldType
    {
        Date,
        DateTime
    }
}
