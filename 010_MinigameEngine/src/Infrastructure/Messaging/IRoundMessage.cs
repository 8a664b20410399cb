/*
 * Per-round data passed to rounds: win total, selected value, other and all values, and picks with
 * a manual-set flag. It also carries selection arguments, named dynamic actions, state names,
 * keyed property get and set, and selection helpers.
 */
using System.Collections.Generic;
using Evtero.Actions;
namespace MinigameEngine.Infrastructure.Messaging
{
    public interface IRoundMessage: IMessageCore, ISharingMessage
    {
        int TotalWin { get; set; }
        int SelectedValue { get; set; }
        IEnumerable<object> OtherValues { get; set; }
        IEnumerable<object> AllValues { get; set; }
        int Picks { get; set; }
        bool SetPicksManually { get; set; }
        SelectionEventArgs SelectionArgs { get; set; }

        object GetPropertyValue(string paramName);
        void SetValue(string key, object value);
        void ApplySelection(int index);
        object GetSelection();
        Dictionary<string, AbstractAction> DynamicActions { get; }
        IEnumerable<string> States { get; set; }

    }
}
