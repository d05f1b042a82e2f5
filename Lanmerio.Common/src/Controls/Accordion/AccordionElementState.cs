namespace Lanmerio.Common.Controls.Accordion
{
    public enum AccordionElementState
    {
        /// <summary>
        /// Interface element is enabled and can be used.
        /// </summary>
        Active = 0,
        
        /// <summary>
        /// Interface element is disabled but still visible to user.
        /// </summary>
        Inactive = 1,
        
        /// <summary>
        /// Interface element is completely disabled and not visible to user.
        /// </summary>
        Gone,
        NoComarch,
        NoPoints,
        Disabled
    }

    public static class AccordionElementStateExtensions
    {
        /// <summary>
        /// Sets element state based on transmitted value.
        /// </summary>
        /// <param name="currentState">An instance of Accordion element state.</param>
        /// <param name="isEnabled">Value that indicates whether element should be enabled or disabled.</param>
        public static void SetState(this ref AccordionElementState currentState, bool isEnabled)
        {
            // Enabling never promotes to Active. Active and Inactive are kept as they are, and
            // Gone becomes Inactive.
            if (isEnabled)
            {
                if (currentState == AccordionElementState.Inactive || currentState == AccordionElementState.Active)
                    return;
                
                currentState = AccordionElementState.Inactive;
                return;
            }

            // Disabling always hides the element completely, whatever its previous state.
            currentState = AccordionElementState.Gone;
        }

        /// <summary>
        /// Determines if Accordion element is enabled based on his current state.
        /// </summary>
        /// <param name="currentState">An instance of Accordion element state.</param>
        /// <returns>True if element is enabled.</returns>
        public static bool IsEnabled(this AccordionElementState currentState)
        {
            // Inactive counts as enabled here, so only Gone returns false.
            return currentState == AccordionElementState.Active || currentState == AccordionElementState.Inactive;
        }
    }
}
