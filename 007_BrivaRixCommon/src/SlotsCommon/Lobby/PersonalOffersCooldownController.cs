using System;

namespace Slots.Common.Lobby
{
    /// <summary>
    /// How soon another personal offer may show: not before the cooldown the server last told has
    /// passed.
    /// </summary>
    public class PersonalOffersCooldownController
    {
        private DateTime _cooldownEnd = DateTime.MinValue;

        public bool IsCoolingDown
        {
            get { return DateTime.Now < _cooldownEnd; }
        }

        public void SetCooldown(TimeSpan left)
        {
            _cooldownEnd = DateTime.Now + left;
        }

        public void Reset()
        {
            _cooldownEnd = DateTime.MinValue;
        }
    }
}
