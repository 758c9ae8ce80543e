namespace PelbeVex.Constants
{
    /// <summary>
    /// The status values the companion app's service is asked for.
    /// </summary>
    public enum ClickNetStatusType
    {
        SurveyCriteriaUserPreferenceLaunch,
    }
}
