/*
 * Picks and prepares the listener builder for a slot game subtype, then drives a builder through
 * its build steps. GetBuilder first makes a CommonSlotListenersBuilder with three fresh
 * PopupSlotConfig objects. For each subtype it then either adjusts those configs and returns that
 * builder, or returns a subtype-specific builder and leaves the common one unused. Unlisted
 * subtypes throw NotSupportedException. Construct invokes each build step once in a fixed order,
 * so the listener list fills in that order.
 */
using System;
using System.Threading;
using BrivaRix.Common.Stages.Panels;

namespace BrivaRix.Common.Stages.Slot.SlotListeners
{
    using ReelsEngine;
    using ReelsEngine.BaseGame;

    using Screens;

    using global::Plugin.Common.Slot;

    using Evtero;

    public class SlotListenerProvider
    {
        /// <summary>
        /// Subclasses override some steps (popup, free-spin start and end, re-spin, gift spin),
        /// which changes what a step adds while this order stays fixed.
        /// </summary>
        public void Construct(CommonSlotListenersBuilder builder)
        {
            // Popup listeners come first and the paytable listener last; with Slot59, the
            // NKindeInRowListener therefore sits after the base popup listeners and before any
            // free-spin listener.
            builder.BuildPopupListeners();
            builder.BuildStartFreeSpinListerner();
            builder.BuildStartReSpinListener();
            builder.BuildOutOfCoinsListener();
            builder.EndOfFreeSpinListerner();
            builder.BuildEndReSpinListener();
            builder.EndOfScatterListerner();
            builder.FiveOfAKindndListerner();
            builder.PaytableListerner();
        }

        /// <summary>
        /// No build step is invoked here; those calls live in Construct.
        /// </summary>
        public CommonSlotListenersBuilder GetBuilder(
            ApplicationEventsAggregator applicationEventsAggregator, 
            TopPanelControllerBase topPanelController, 
            ScreenFactory screenFactory,
            CancellationToken cancellationToken, 
            IViewContext screen, 
            IComponentManager componentManager, 
            GraphicsSlotGame<BaseReelsGame> currentSlot, 
            int gameSubTypeId,
            string name,
            Action raiseToTop)
        {
            // These are the defaults for subtypes kept on the common builder: three separate
            // configs, each with a 0.35 fade, the close event on and no centering. Cases that
            // return their own builder do not use this object, so edits to it have no effect
            // there.
            var builder = new CommonSlotListenersBuilder (applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
            {
                EndOfFreeSpinConfig = new PopupSlotConfig(),
                StartOfFreeSpinConfig = new PopupSlotConfig(),
                PaytableConfig = new PopupSlotConfig()
            };
            // Each case either breaks, keeping the common builder with adjusted configs, or
            // returns a different builder. Case-label order does not matter: 45, 49, 50 and 51
            // come after default yet still match.
            switch(gameSubTypeId)
            {
                // Subtypes 38 and 55 change only the start popup; the new config centers it over
                // the slot and keeps the 0.35 fade.
                case 38:
                case 55:
                    builder.StartOfFreeSpinConfig = new PopupSlotConfig()
                    {
                        NeedCenterOverSlot = true
                    };
                    break;
                // The object initializer runs after the constructor, so these two centered configs
                // replace whatever the constructor set; PaytableConfig is left as the constructor
                // leaves it.
                case 52:
                    {
                        return new Slot52ListenersBuilder(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
                        {
                            EndOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = true
                            },
                            StartOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = true
                            }
                        };
                    }
                // Keeps the common builder but centers both free-spin popups over the slot; these
                // are the configs subtype 52 gets, without its custom listeners.
                case 53:
                    builder.StartOfFreeSpinConfig = new PopupSlotConfig()
                    {
                        NeedCenterOverSlot = true
                    };
                    builder.EndOfFreeSpinConfig = new PopupSlotConfig()
                    {
                        NeedCenterOverSlot = true
                    };
                    break;
                // Same configs as subtype 52, but Slot54's end listener carries its own win/lose
                // popup settings.
                case 54:
                    {
                        return new Slot54ListenersBuilder(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
                        {
                            EndOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = true
                            },
                            StartOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = true
                            }
                        };
                    }
                // Only the start config is replaced, with a 0.15 fade and no centering; the end
                // step uses Slot57's own listener with the close event off.
                case 57:
                    {
                        return new Slot57ListenersBuilder(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
                        {
                            StartOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                Fade = 0.15f
                            }
                        };
                    }
                // Uses the state-machine base builder directly, with an end config at a 0.8 fade
                // and a start config centered over the slot at a 0.6 fade.
                case 58:
                    {
                        return new GameStateMachineSlotListenersBuilder(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
                        {
                            EndOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                Fade = 0.8f
                            },
                            StartOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = true,
                                Fade = 0.6f
                            }
                        };
                    }
                // Returned without an initializer so the constructor's settings remain; an
                // initializer here would overwrite them after the constructor runs.
                case 59:
                    {
                        return new Slot59ListenerBuilder(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop);
                    }
                // Subtype 60 edits the default configs in place. The start popup gets a 0.7 fade
                // and centering over the slot, while the end and paytable popups get a 0.7 fade
                // and no centering.
                case 60:
                    builder.StartOfFreeSpinConfig.Fade = 0.7f;
                    builder.StartOfFreeSpinConfig.NeedCenterOverSlot = true;
                    builder.EndOfFreeSpinConfig.Fade = 0.7f;
                    builder.PaytableConfig.Fade = 0.7f;
                    break;
                // Like subtype 60 for the start and paytable popups, but the end config is
                // replaced with vertical centering and a 0.9 fade.
                case 63:
                    builder.StartOfFreeSpinConfig.Fade = 0.7f;
                    builder.StartOfFreeSpinConfig.NeedCenterOverSlot = true;
                    builder.EndOfFreeSpinConfig = new PopupSlotConfig()
                    {
                        NeedCenterVertical = true,
                        NeedCenterOverSlot = false,
                        Fade = 0.9f
                    };
                    builder.PaytableConfig.Fade = 0.7f;
                    break;
                // These eight subtypes share one layout: start and end popups centered vertically
                // at a 0.7 fade, and the paytable centered vertically at a 0.8 fade.
                case 61:
                case 67:
                case 72:
                case 76:
                case 78:
                case 62:
                case 68:
                case 73:
                    builder.StartOfFreeSpinConfig = new PopupSlotConfig()
                    {
                        NeedCenterOverSlot = false,
                        NeedCenterVertical = true,
                        Fade = 0.7f
                    };
                    builder.EndOfFreeSpinConfig = new PopupSlotConfig()
                    {
                        NeedCenterVertical = true,
                        NeedCenterOverSlot = false,
                        Fade = 0.7f
                    };
                    builder.PaytableConfig = new PopupSlotConfig()
                    {
                        NeedCenterOverSlot = false,
                        NeedCenterVertical = true,
                        Fade = 0.8f
                    };
                    break;
                // Subtypes 65 and 66 leave the start popup at defaults and center the end and
                // paytable popups vertically at a 0.7 fade.
                case 65:
                case 66:
                    builder.EndOfFreeSpinConfig = new PopupSlotConfig()
                    {
                        NeedCenterVertical = true,
                        Fade = 0.7f
                    };
                    builder.PaytableConfig = new PopupSlotConfig()
                    {
                        NeedCenterVertical = true,
                        Fade = 0.7f
                    };
                    break;
                // Same three configs as the eight-subtype group above; Slot74's re-spin listeners
                // set their own configs instead.
                case 74:
                    {
                        return new Slot74ListenerBuilder(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
                        {
                            StartOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = false,
                                NeedCenterVertical = true,
                                Fade = 0.7f
                            },
                            EndOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = false,
                                NeedCenterVertical = true,
                                Fade = 0.7f
                            },
                            PaytableConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = false,
                                NeedCenterVertical = true,
                                Fade = 0.8f
                            }
                        };
                    }
                // Like subtype 74, except that both free-spin popups use a 0.85 fade.
                case 75:
                    {
                        return new Slot75ListenersBuilder(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop)
                        {
                            StartOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = false,
                                NeedCenterVertical = true,
                                Fade = 0.85f
                            },
                            EndOfFreeSpinConfig = new PopupSlotConfig()
                            {
                                NeedCenterVertical = true,
                                NeedCenterOverSlot = false,
                                Fade = 0.85f
                            },
                            PaytableConfig = new PopupSlotConfig()
                            {
                                NeedCenterOverSlot = false,
                                NeedCenterVertical = true,
                                Fade = 0.8f
                            }
                        };
                    }
                case 82:
                    {
                        return new Slot82ListenerBuilder(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop);
                    }
                // Like case 82, this returns without an initializer, so the builder's constructor
                // settings stay.
                case 84:
                    return new Slot84ListenersBuilder(applicationEventsAggregator, topPanelController, screenFactory, cancellationToken, screen, componentManager, currentSlot, gameSubTypeId, name, raiseToTop);
                // Subtype 85 edits the defaults in place. Every popup gets a 0.75 fade, and the
                // paytable and end popups are centered vertically while the start popup is not.
                case 85:
                    builder.PaytableConfig.NeedCenterVertical = true;
                    builder.PaytableConfig.Fade = 0.75f;
                    builder.StartOfFreeSpinConfig.Fade = 0.75f;
                    builder.EndOfFreeSpinConfig.Fade = 0.75f;
                    builder.EndOfFreeSpinConfig.NeedCenterVertical = true;
                    break;
                // Any unlisted subtype, such as 56 or 64, throws here instead of falling back to
                // the common builder.
                default:
                    throw new NotSupportedException ("Please register listener for this slot");
                // These four subtypes use the common builder with untouched defaults.
                case 45:
                case 49:
                case 50:
                case 51:
                    break;
            }

            // Reached only by cases that break, so the returned object is the common builder
            // created above.
            return builder;
        }
    }
}
