using System;

namespace Plugin
{
    /// <summary>
    /// A change of the player's coins or experience a plugin reports: a bet (negative), a win, or
    /// coins added outside the slot's own reckoning (SimpleAdd).
    /// </summary>
    public class CountChangedEventArgs : EventArgs
    {
        public CountChangedEventArgs(double count, bool simpleAdd)
        {
            Count = count;
            SimpleAdd = simpleAdd;
        }

        public double Count { get; private set; }

        public bool SimpleAdd { get; private set; }
    }
}
