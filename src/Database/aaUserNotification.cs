namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// What a server asks the user to be told.
    /// </summary>
    public enum aaUserNotification
    {
        ServerFlooded = 0,
        FailoverRequested = 1
    }
}
