namespace MinigameEngine.Infrastructure.Parameters
{
    /// <summary>
    /// One Parameter of a Parameters section: a message key and the value it gets. The value may
    /// be an expression such as "{TotalWin}" over the message.
    /// </summary>
    public class ParameterConfiguration
    {
        public ParameterConfiguration(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
