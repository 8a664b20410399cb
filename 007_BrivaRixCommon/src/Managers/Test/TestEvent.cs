namespace BrivaRix.Common.Managers.Test
{
    /// <summary>
    /// Sent from the service popup to check that events get through, naming the client type of
    /// the social network.
    /// </summary>
    public class TestEvent
    {
        public TestEvent(string network)
        {
            Network = network;
        }

        public string Network { get; private set; }
    }
}
