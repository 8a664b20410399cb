namespace Evtero.Scene
{
    /// <summary>A volume that nests: the world volume is the product down the tree.</summary>
    public class SoundModel : IModel
    {
        float volume = 1f;

        public float Volume
        {
            get { return volume; }
            set { volume = value; Dirty = true; }
        }

        public float WorldVolume { get; private set; }

        public bool Dirty = true;

        /// <summary>A dirty parent makes this model dirty too; null for no parent.</summary>
        public void CalculateWorldParams(SoundModel parent)
        {
            if (parent == null)
            {
                WorldVolume = volume;
            }
            else
            {
                WorldVolume = volume * parent.WorldVolume;
                Dirty |= parent.Dirty;
            }
        }
    }
}
