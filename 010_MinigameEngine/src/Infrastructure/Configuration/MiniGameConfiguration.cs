/*
 * Top-level minigame settings: a name, the shared template configuration and the round
 * configurations.
 */
namespace MinigameEngine.Infrastructure.Configuration
{
    using System.Collections.Generic;

    public class MiniGameConfiguration
    {
        /// <summary>
        /// The sequence is kept as given, so a lazily built query runs again each time Rounds is
        /// enumerated.
        /// </summary>
        readonly IEnumerable<RoundConfiguration> rounds;

        public MiniGameConfiguration(string name, IEnumerable<RoundConfiguration> rounds, 
            TemplateConfiguration templateConfiguration)
        {
            Name = name;
            this.TemplateConfiguration = templateConfiguration;
            // Only the rounds are required; name and template configuration may be null.
            if (rounds == null)
            {
                throw new System.ArgumentNullException("rounds");
            }
            this.rounds = rounds;
        }

        public string Name { get; private set; }

        public TemplateConfiguration TemplateConfiguration { get; private set; }

        public IEnumerable<RoundConfiguration> Rounds
        {
            get {
                return rounds;
            }
        }
    }
}
