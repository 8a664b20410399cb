/*
 * Wraps a list of scene buttons as one round component that tracks which buttons the player has
 * picked and reports each touch as a selection event. The constructor subscribes to every button's
 * TouchUp and builds a SelectionInfo from the buttons' unique ids and list positions, then starts
 * disabled. ProceedMessage takes a round message, resets the pick budget when asked, and applies
 * the message's selection to the shared SelectionInfo. It then writes the selection lists back
 * into the message under keys prefixed with the component name. OnButtonTouch counts touches
 * against the budget, disables the rest once the budget is spent, and raises OnTouch unless the
 * button was already selected.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Evtero;
using Evtero.Input;
using Evtero.Scene;
using Evtero.SceneV2.Widgets;
using MinigameEngine.Core;
using MinigameEngine.Infrastructure;
using MinigameEngine.Core.Messaging;
using MinigameEngine.Infrastructure.Enums;
using MinigameEngine.Infrastructure.Messaging;
using MinigameEngine.Infrastructure.Executor.Extensions;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Configuration;

namespace MinigameEngine.Core.Components
{
    public class ButtonsComponent : EventBaseEntity, IButtonsComponent
    {
        /// <summary>
        /// Format for message keys: the component name, a dot, then the key. Used by
        /// GetComponentKey.
        /// </summary>
        private const string ComponentTemplate = "{0}.{1}";

        private readonly List<AbstractButton> _buttons;

        private readonly SceneObject _scene;

        /// <summary>
        /// Number of touches allowed in the current round. It is taken from round messages in
        /// ProceedMessage and compared with _touchCount on every touch.
        /// </summary>
        private int _picks;
        private bool _enable;

        private readonly SelectionInfo _info;

        /// <summary>
        /// Reset to zero whenever a new pick count is taken. In Count mode it is also overwritten
        /// by the message's ValueToServer.
        /// </summary>
        private int _touchCount;
        public event EventHandler<SelectionEventArgs> OnTouch;

        public ButtonsComponent(List<AbstractButton> buttons, ComponentConfiguration configuration, SceneObject rootScene)
        {
            _scene = rootScene;
            _buttons = buttons;
            SendValue = configuration.SendValue;
            Name = configuration.Name;
            // Dispose unsubscribes this same handler from this same list before clearing it.
            foreach (var btn in _buttons)
            {
                btn.TouchUp += OnButtonTouch;
            }

            var idsId = new List<string>();
            var indexes = new List<int>();
            // Each index is the button's position in the list, so three distinct buttons give
            // indexes 0, 1 and 2 in the same order as their ids.
            foreach (var b in buttons)
            {
                var uniqueId = b.GetUniqueId(_scene);
                idsId.Add(uniqueId);
                indexes.Add(_buttons.IndexOf(b));
            }
            _info = new SelectionInfo(indexes, idsId);

            // Goes through the Enable setter, so every button that SelectionInfo lists as not
            // selected is made untouchable from the start.
            Enable = false;
        }

        public string Name { get; private set; }

        public SceneObject Source
        {
            get { return _scene; }
        }

        public SendType SendValue { get; private set; }

        public bool Enable
        {
            get { return _enable; }
            // Only buttons listed in NotSelectedIndex change. Buttons already selected keep their
            // current touchable state.
            set 
            { 
                _enable = value;
                EnableButtons(_enable); 
            }
        }

        public void ProceedMessage(IMessageCore msg)
        {
            var message = msg as IRoundMessage;
            if (message != null)
            {
                // A new budget is taken only when it grows or the message forces it. Example: with
                // a budget of 2, a message with Picks 3 sets the budget to 3 and the touch count
                // to 0. A message with Picks 1 changes nothing unless SetPicksManually is set.
                if (message.Picks > _picks || message.SetPicksManually)
                {
                    _picks = message.Picks;
                    _touchCount = 0;
                }

                SelectionEventArgs selection = message.SelectionArgs;
                ApplyGameSelection(selection);
                // When Name is set, keys are prefixed with it. Two components named A and B in one
                // round then write A.<key> and B.<key> and keep apart.
                message.SetValue(GetComponentKey(Constants.AllIdKey), _info.AllId);
                message.SetValue(GetComponentKey(Constants.AllIndexKey), _info.AllIndex);
                message.SetValue(GetComponentKey(Constants.CurrentSelectedIdKey), _info.CurrentSelectedId);
                message.SetValue(GetComponentKey(Constants.CurrentSelectedIndexKey), _info.CurrentSelectedIndex);
                message.SetValue(GetComponentKey(Constants.AllSelectedIdKey), _info.AllSelectedId);
                message.SetValue(GetComponentKey(Constants.AllSelectedIndexKey), _info.AllSelectedIndex);
                message.SetValue(GetComponentKey(Constants.NotSelectedIdKey), _info.NotSelectedId);
                message.SetValue(GetComponentKey(Constants.NotSelectedIndexKey), _info.NotSelectedIndex);

                // Besides the separate lists, the whole SelectionInfo is stored under its own key.
                message.SetValue(GetComponentKey(Constants.SelectionInfo), _info);
                // The values above are written before defaults are restored, so the message
                // carries the state as it was after this message's selection was applied. With
                // RestoreDefaults set, Enable makes every not-selected button touchable again.
                if (selection != null)
                {
                    _info.RestoreDefaults(selection.RestoreDefaults);
                    if (selection.RestoreDefaults)
                        Enable = true;
                }
            }
        }

        public SelectionInfo GetSelectionInfo()
        {
            return _info;
        }

        private void ApplyGameSelection(SelectionEventArgs selection)
        {
            if (selection != null)
            {
                // In Count mode, a non-negative ValueToServer replaces the local touch count. A
                // negative value keeps the local count.
                if (SendValue == SendType.Count && selection.ValueToServer >= 0)
                    _touchCount = selection.ValueToServer;

                foreach (var index in selection.AllSelectedIndex)
                {
                    // Indexes past the end of the button list are skipped instead of throwing.
                    if (index < _buttons.Count)
                    {
                        var uniqueId = _buttons[index].GetUniqueId(_scene);
                        _info.Select(index, uniqueId);
                    }
                }
                // Buttons listed as restored become touchable again after the selections are
                // recorded.
                RestoreTochedButtons(selection.RestoredIndex);
            }
        }

        private void RestoreTochedButtons(IEnumerable<int> restoredIndex)
        {
            // A null list means there is nothing to restore.
            if (restoredIndex == null)
                return;
            foreach (var index in restoredIndex)
            {
                if (index < _buttons.Count)
                    _buttons[index].IsTouchable = true;
            }
        }

        public void Start()
        {

        }

        public void Dispose()
        {
            foreach (var btn in _buttons)
            {
                btn.TouchUp -= OnButtonTouch;
            }
            _buttons.Clear();
        }

        /// <summary>
        /// Every touch counts toward the budget, including one that returns early below. Example:
        /// with 2 picks, the second touch gives 2 - 2 = 0, which disables all not-selected buttons.
        /// </summary>
        private void OnButtonTouch(SceneObject obj, Touch arg2, Touch arg3)
        {
            _touchCount++;
            if (_picks - _touchCount <= 0)
                Enable = false;
            var button = obj as AbstractButton;
            if (button != null)
            {
                // The touched button is made untouchable at once, so it cannot fire again before
                // the next message re-enables it.
                button.IsTouchable = false;
                var touchIndex = _buttons.IndexOf(button);
                var uniqueId = button.GetUniqueId(_scene);
                // If the button's id is not among the known ids, the id list is rebuilt from the
                // current ids of all buttons before the selection checks.
                if (!_info.AllId.Contains(uniqueId))
                {
                    var buttonsIds = _buttons.Select(x => x.GetUniqueId(_scene)).ToList();
                    _info.UpdateAll(buttonsIds);
                }

                // A button already recorded as selected, by both index and id, raises no event.
                if (_info.AllSelectedIndex.Contains(touchIndex) && _info.AllSelectedId.Contains(uniqueId))
                    return;

                // In Count mode the event carries the running touch count, otherwise the button's
                // index. Example: a third touch on button 5 sends 3 in Count mode and 5 otherwise.
                int valueToSend = SendValue == SendType.Count ? _touchCount : touchIndex;

                RaiseEvent(OnTouch, new SelectionEventArgs(touchIndex, valueToSend) { SendType = SendValue });
            }
        }

        private void EnableButtons(bool enable)
        {
            for (int i = 0; i < _buttons.Count; i++)
            {
                if (_info.NotSelectedIndex.Contains(i))
                {
                    var button = _buttons[i];
                    button.IsTouchable = enable;
                }
            }
        }

        /// <summary>
        /// Without a name the plain key is used, so unnamed components write to the same keys.
        /// </summary>
        private string GetComponentKey(string key)
        {
            return !string.IsNullOrEmpty(Name)
                       ? string.Format(ComponentTemplate, Name, key)
                       : key;
        }
    }
}
