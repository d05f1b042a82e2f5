namespace Lanmerio.Common.Tooltips
{
    /// <summary>
    /// One step of a tooltip tour: what it points at, its icon and texts.
    /// </summary>
    public class TooltipStep
    {
        public TooltipStep(TooltipTargetType targetType, TooltipTitleIconType iconType, string title, string description)
        {
            TargetType = targetType;
            IconType = iconType;
            Title = title;
            Description = description;
        }

        public TooltipTargetType TargetType { get; }

        public TooltipTitleIconType IconType { get; }

        public string Title { get; }

        public string Description { get; }
    }
}
