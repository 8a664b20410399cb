namespace Evtero.Content
{
    /// <summary>
    /// A loaded resource that lives in the graphics context: when the device is ready again it is
    /// told so, and the content manager then reads its data into it anew.
    /// </summary>
    public interface IGraphicsContextual
    {
        void ContextReady();
    }
}
