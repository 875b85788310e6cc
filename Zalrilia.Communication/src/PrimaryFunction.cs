namespace Zalrilia.Communication
{
    /// <summary>
    /// Datagram.Tag: the kind of a datagram. Requests and replies of the central server's functions
    /// go as Login (and history requests as HisQuote) with the function code in Tag2.
    /// </summary>
    public enum PrimaryFunction : byte
    {
        HeartBeat = 0, LinkState = 1, GetLinkStateResote = 2, Login = 3, LogOutResote = 4, HisQuote = 5,
        QuoteMessage = 6, HistoryQuote2 = 7, HQControlMsg = 8, HQControlReckonMsg = 9, ProxyVerification = 10
    }
}
