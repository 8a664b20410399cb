/*
 * Manages a slot's free-spins background and the sound stored inside it. The background is fetched
 * lazily from the slot, and the first time the sound is found it is moved out of the background
 * into the slot. From then on the sound is moved back into the background when the background is
 * shown, and out to the slot again when it is hidden. Auto-spin start and end play and stop the
 * sound wherever it sits. Scatter and recovery events drive the background's state machine.
 */
using System;
using System.Linq;
using Evtero;
using Evtero.Events;
using Evtero.Scene;
using Plugin.Common.Slot;
using Plugin.Common.Slot.Events.AutoSpinEvents;
using Plugin.Common.Slot.Events.SlotEvents;
using ReelsEngine.BaseGame;
using static ReelsEngine.EventArgs.FreeSpins;
using Slots.Common;
using BrivaRix.Common.Screens;


namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
	public abstract class AbstractFreeSpinListenerListener : PopupSlotListener,
		IListener<global::Plugin.Common.Slot.Events.AutoSpinEvents.Start>,
		IListener<global::Plugin.Common.Slot.Events.AutoSpinEvents.End>,
		IListener<global::Plugin.Common.Slot.Events.SlotEvents.ScatterIsStarted>,
		IListener<global::Plugin.Common.Slot.Events.SlotEvents.ScatterIsFinished>,
		IListener<ReelsEngine.EventArgs.FreeSpins.Recovery>
	{
		/// <summary>
		/// Slot that supplies the background; it is also the sound's parent while the sound is
		/// extracted.
		/// </summary>
		protected GraphicsSlotGame<BaseReelsGame> _currentSlot;

		protected IComponentManager _componentManager;

		protected AbstractFreeSpinListenerListener(IComponentManager componentManager, ScreenFactory screenFactory, IViewContext screen, GraphicsSlotGame<BaseReelsGame> currentSlot, System.Threading.CancellationToken cancellationToken)
			: base(componentManager, screenFactory, screen, cancellationToken)
		{
			_currentSlot = currentSlot;
		}

		private SceneObject _freeSpinsBg;

		/// <summary>
		/// Cached after the first non-null result; a null result is not stored, so later reads ask
		/// the slot again.
		/// </summary>
		protected SceneObject FreeSpinsBg
		{
			get
			{
				if (_freeSpinsBg == null)
					_freeSpinsBg = _currentSlot.GetFreeSpinsBackground();

				return _freeSpinsBg;
			}
		}

		private BaseSoundSceneObject _freeSpinsBgSound;

		/// <summary>
		/// The first successful lookup takes the first BaseSoundSceneObject found under the
		/// background and extracts it at once, so the sound starts out stopped and parented to the
		/// slot.
		/// </summary>
		protected BaseSoundSceneObject FreeSpinsBgSound
		{
			get
			{
				if (_freeSpinsBgSound == null && FreeSpinsBg != null)
				{
					_freeSpinsBgSound = FreeSpinsBg
						.FindByType<BaseSoundSceneObject>()
						.FirstOrDefault();

					// ExtractFreeSpinsBgSound reads this property again, but the field is already
					// set, so the getter returns it without another lookup.
					if (_freeSpinsBgSound != null)
						ExtractFreeSpinsBgSound();

				}
				return _freeSpinsBgSound;
			}
		}

		/// <summary>
		/// Stops the sound and moves it from the background to the slot; this is the reverse of
		/// InlineFreeSpinsBgSound.
		/// </summary>
		protected void ExtractFreeSpinsBgSound()
		{
			if (FreeSpinsBgSound != null)
			{
				FreeSpinsBgSound.Stop();
				FreeSpinsBg.RemoveChild(FreeSpinsBgSound);
				_currentSlot.AddChild(FreeSpinsBgSound);
			}
		}

		/// <summary>
		/// Stops the sound and moves it from the slot back under the background.
		/// </summary>
		protected void InlineFreeSpinsBgSound()
		{
			if (FreeSpinsBgSound != null)
			{
				FreeSpinsBgSound.Stop();
				_currentSlot.RemoveChild(FreeSpinsBgSound);
				FreeSpinsBg.AddChild(FreeSpinsBgSound);
			}
		}

		/// <summary>
		/// Plays the sound under whichever parent it has at the moment.
		/// </summary>
		public void Handle(global::Plugin.Common.Slot.Events.AutoSpinEvents.Start message)
		{
			if (FreeSpinsBgSound != null)
				FreeSpinsBgSound.Play();
		}

		public virtual void Handle(global::Plugin.Common.Slot.Events.AutoSpinEvents.End message)
		{
			if (FreeSpinsBgSound != null)
				FreeSpinsBgSound.Stop();
		}

		/// <summary>
		/// Scatter events outside free spins leave the background untouched.
		/// </summary>
		public void Handle(global::Plugin.Common.Slot.Events.SlotEvents.ScatterIsStarted message)
		{
			if (_currentSlot.SlotState.IsFreeSpins)
				if (FreeSpinsBg != null)
					FreeSpinsBg.StateMachine.PostEvent(new ParamEvent<FastString>("without_sound"));
		}


		/// <summary>
		/// Inlines the sound, then always posts 'default' before the show event: 'gift_sound' for
		/// gift spins, otherwise 'show'.
		/// </summary>
		protected void ShowFreeSpinsBg(bool isGiftSpins = false)
		{
			InlineFreeSpinsBgSound();

			if (FreeSpinsBg != null)
			{
				FreeSpinsBg.StateMachine.PostEvent(new ParamEvent<FastString>("default"));
				FreeSpinsBg.StateMachine.PostEvent(new ParamEvent<FastString>(isGiftSpins ? "gift_sound" : "show"));
			}
		}

		/// <summary>
		/// Does nothing when the slot has no background; in that case the sound getter would also
		/// return null.
		/// </summary>
		protected void HideFreeSpinsBg()
		{
			if (FreeSpinsBg == null)
				return;

			FreeSpinsBg.StateMachine.PostEvent(new ParamEvent<FastString>("default"));

			ExtractFreeSpinsBgSound();
		}

		public void Handle(global::Plugin.Common.Slot.Events.SlotEvents.ScatterIsFinished message)
		{
			if (_currentSlot.SlotState.IsFreeSpins)
				ShowFreeSpinsBg();
		}

		/// <summary>
		/// Unlike the scatter handlers, this does not check IsFreeSpins; a gift next spin selects
		/// 'gift_sound'.
		/// </summary>
		public void Handle(ReelsEngine.EventArgs.FreeSpins.Recovery message)
		{
			ShowFreeSpinsBg(message.IsNextSpinWillBeGift);
		}
	}
}
