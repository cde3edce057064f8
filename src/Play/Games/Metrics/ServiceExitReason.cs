namespace Google.Play.Games.Metrics
{
    /// <summary>
    /// Why the launcher's service exits, as given to <c>IExitService.ExitApp</c>.
    /// </summary>
    public enum ServiceExitReason
    {
    }
}
