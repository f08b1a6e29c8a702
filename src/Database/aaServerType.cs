namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// The kind of server: a historian (HCAL) or an LGH history share.
    /// </summary>
    public enum aaServerType
    {
        AA_SERVER_TYPE_HCAL = 0,
        AA_SERVER_TYPE_LGH = 1
    }
}
