namespace Evtero
{
    /// <summary>How an object on the component manager stands towards the ones below it.</summary>
    public enum Mode
    {
        /// <summary>A screen among others: touches it leaves go on to the objects below.</summary>
        Basic,
        /// <summary>Takes every touch: none reaches the objects below.</summary>
        Modal,
        /// <summary>Only shown: takes no touches.</summary>
        Display,
        /// <summary>Over the others; touches go below unless it is not transparent.</summary>
        Popup,
        /// <summary>Shown while the game goes on: touches it leaves go on below.</summary>
        Asynchronous,
        /// <summary>Added over the others as they are: touches it leaves go on below.</summary>
        Add
    }
}
