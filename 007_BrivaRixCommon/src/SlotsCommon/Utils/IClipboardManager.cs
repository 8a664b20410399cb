namespace Slots.Common.Utils
{
    public interface IClipboardManager
    {
        void CopyText(string text);
    }
}
