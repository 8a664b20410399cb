/*
 * Builds the timed action trees that drive a slot round: starting reels one after another,
 * stopping them onto the result columns, holding later stops and speeding up the remaining reels
 * when anticipation icons line up, then blinking win lines, animating icons and wilds and playing
 * their sounds. The builders return AbstractIntervalAction trees made of sequences, parallels,
 * repeats, waits and one-shot FuncActions, and the visible effects happen when the caller runs
 * them. Coordination with ReelEngine goes through its events: wait actions subscribe to
 * ReelAccelerated, ReelStoped or SlotsStoped when they are built and detach after the awaited
 * event. Sound helpers hand play and stop requests to an owning state machine when one exists, and
 * act on the sound directly otherwise.
 */
using Events = Evtero.Events;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using Evtero;
using Evtero.Actions;
using Evtero.Scene;
using Evtero.Entities;
using Evtero.Graphics;
using ReelsEngine.Lines;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.ReelsSceneObjects;

namespace ReelsEngine.BaseGame
{
	#region ActionPlans

	public static class ActionPlans
	{
		/// <summary>
		/// Returns a pure pause: an EmptyAction whose only effect is to occupy the given time
		/// inside a sequence.
		/// </summary>
		public static AbstractIntervalAction Delay(float time)
		{
			var result = new EmptyAction();
			(result as AbstractIntervalAction).Duration = time;
			return result;
		}
		#region Spin
		public static class Spin
		{
			
			/// <summary>
			/// Builds one step per reel, in index order from 0 to reelsCount - 1, each configured
			/// with reelsDelay and its reel index. The index reaches reelsNumberChange through
			/// ValueChange, so callers use this to stagger per-reel starts or stops.
			/// </summary>
			public static AbstractIntervalAction ReelAction( int reelsCount, int	reelsDelay, Action<int> reelsNumberChange )
			{
				var numActions = new List<AbstractIntervalAction>();
				for(int i = 0; i < reelsCount; ++i)
				{
					var action = new DiscreteAction<int>().WithParameters(reelsDelay, i);
					action.ValueChange += reelsNumberChange;
					numActions.Add(action);
				}
				var seq = new SequenceAction(numActions);
				return seq;
			}

			/// <summary>
			/// Starts the reels in a staggered order and also waits until every reel has reported
			/// acceleration. The returned action runs the start sequence in parallel with an
			/// open-ended wait.
			/// </summary>
			static AbstractIntervalAction WaitForAccelerateReels(ReelEngine engine, int delay, Vector2D velocity, int accelerationTime)
			{
				var reels = ReelAction(engine.ReelConfig.ReelCount, delay, (reel) => engine.Start(reel, velocity, accelerationTime));
				var wait = new EmptyAction();
				// The wait has no finite length, so it only finishes through the explicit End call
				// below, once all reels have accelerated.
				wait.Duration = float.NegativeInfinity;
				// One bit per reel. With 5 reels the mask is (1 << 5) - 1 = 31, binary 11111; each
				// ReelAccelerated clears its reel's bit. The shift needs ReelCount below 32 to
				// give one bit per reel.
				int reelAccelerateMask = (1 << engine.ReelConfig.ReelCount) - 1;
				Action<int> OnReelAccelerated = null;
				OnReelAccelerated = (reel) =>
				{
					// A repeated event for the same reel clears a bit that is already clear and
					// changes nothing.
					reelAccelerateMask &= ~(1 << reel);
					if (reelAccelerateMask == 0)
					{
						wait.End();
						// The handler removes itself, so later spins on the same engine do not
						// touch this finished wait.
						engine.ReelAccelerated -= OnReelAccelerated;
					}
				};
				// Subscribed when the action is built, not when it starts running, so acceleration
				// reported early still counts.
				engine.ReelAccelerated += OnReelAccelerated;
				return new ParallelAction(new AbstractIntervalAction[] { wait, reels});
			}

			
			public static AbstractIntervalAction SpinStart(ReelEngine engine, int delay, Vector2D velocity, int accelerationTime)
			{
				return WaitForAccelerateReels(engine, delay, velocity, accelerationTime);
			}

			/// <summary>
			/// Same staggered start and acceleration wait as SpinStart. In addition, as each reel
			/// accelerates it is pushed to the anticipated spin speed and anticipator animation 1
			/// is started on it. This needs at least two entries in anticipatorActivators and in
			/// config.AnticipationIcons.
			/// </summary>
			public static AbstractIntervalAction ReSpinStart(ReelEngine engine, int delay, Vector2D velocity, int accelerationTime, IAnticipationConfig config, IList<IReelAnimationActivator > anticipatorActivators)
			{
				var startReels = ReelAction(engine.ReelConfig.ReelCount, delay, (reel) => engine.Start(reel, velocity, accelerationTime));
				var speedUpVelocity = new Vector2D(0, config.AnticipatedSpinSpeed);
				var wait = new EmptyAction();
				wait.Duration = float.NegativeInfinity;
				int reelAccelerateMask = (1 << engine.ReelConfig.ReelCount) - 1;
				Action<int> OnReelAccelerated = null;
				OnReelAccelerated = (reel) =>
				{
					engine.ChangeVelocity(reel, speedUpVelocity, config.AcceleratedDuration);
					anticipatorActivators[1].Start(reel, 1, -1, config.AnticipationIcons[1]);
					reelAccelerateMask &= ~(1 << reel);
					if (reelAccelerateMask == 0)
					{
						wait.End();
						engine.ReelAccelerated -= OnReelAccelerated;
					}
				};
				engine.ReelAccelerated += OnReelAccelerated;
				return new ParallelAction(new AbstractIntervalAction[] { wait, startReels });
			}
			/// <summary>
			/// Staggered stop for a respin: for each reel in order, anticipator 1 is stopped before
			/// the reel lands on its result column and the stop sound plays.
			/// </summary>
			public static AbstractIntervalAction ReSpinStop(ReelEngine engine, int delay, List<List<int>> viewReels, IReelSoundModel sounds, IList<IReelAnimationActivator> anticipatorActivators)
			{
				return ReelAction(engine.ReelConfig.ReelCount, delay, (int reel) =>
				{
					anticipatorActivators[1].Stop(reel, 1, -1, 2);
					engine.Stop(reel, viewReels[reel]);
					sounds.GetStopReelSound().Play();
				});
			}

			/// <summary>
			/// Staggered stop for a normal spin: each reel in turn is stopped on viewReels[reel]
			/// and the stop sound plays.
			/// </summary>
			public static AbstractIntervalAction RegularSpinStop(ReelEngine engine, int delay, List<List<int>> viewReels,  IReelSoundModel sounds )
			{
				return ReelAction(engine.ReelConfig.ReelCount, delay, (reel) =>
				{
					engine.Stop(reel, viewReels[reel]);
					sounds.GetStopReelSound().Play();
				});
			}

			/// <summary>
			/// Produces a WaitAction that is released when the engine reports the given reel
			/// stopped. Stops of other reels are ignored.
			/// </summary>
			public static AbstractIntervalAction WaitForStopReel(ReelEngine engine, int reelNumber)
			{
				var wait = new WaitAction();
				Action<int> OnReelStoped = null;
				OnReelStoped = (reel) =>
				{
					if (reel == reelNumber)
					{
						// Skip is set even if the reel stops before the sequence reaches this
						// wait, because the handler is attached at build time.
						wait.Skip = true;
						engine.ReelStoped -= OnReelStoped;
					}
				};
				engine.ReelStoped += OnReelStoped;
				return wait;
			}

			/// <summary>
			/// Like WaitForStopReel, but it is released by the engine's SlotsStoped event rather
			/// than by a single reel.
			/// </summary>
			public static AbstractIntervalAction WaitForSlotStop(ReelEngine engine)
			{
				var wait = new WaitAction();
				Action onSlotStoped = null;
				onSlotStoped = () =>
				{
					wait.Skip = true;
					engine.SlotsStoped -= onSlotStoped;
				};
				engine.SlotsStoped += onSlotStoped;
				return wait;
			}

			/// <summary>
			/// Same release rule as WaitForStopReel, and it also runs the supplied action at the
			/// moment the chosen reel stops.
			/// </summary>
			static AbstractIntervalAction ActionWhenReelStop( ReelEngine engine, int reelNumber, Action action )
			{
				var wait = new WaitAction();
				Action<int> OnReelStoped = null;
				OnReelStoped = (reel) =>
				{
					if (reel == reelNumber)
					{
						wait.Skip = true;
						action();
						engine.ReelStoped -= OnReelStoped;
					}
				};
				engine.ReelStoped += OnReelStoped;
				return wait;
			}

			/// <summary>
			/// Builds the full stop sequence when anticipation may occur. Each reel gets a pause,
			/// then a stop command. For each anticipation icon it tracks two counts: how many of
			/// its reels have been reached (found) and how many showed the icon (continue). When
			/// continue reaches MinIconsForWin - 1, the sequence waits for that reel to stop, plays
			/// the acceleration sound and speeds up every later reel. Later pauses are lengthened
			/// while the anticipation holds. An anticipator is dropped once its remaining reels can
			/// no longer reach the minimum.
			/// </summary>
			public static AbstractIntervalAction AnticipationSpinStop(ReelEngine engine, List<List<int>> viewReels, IAnticipationConfig config, ISpinConfig spinConfig, IList<IReelAnimationActivator> anticipatorActivators, IReelSoundModel sounds)
			{
				Vector2D velocity = default;
				int[] anticipationIconsFound = new int[config.AnticipationIcons.Length];
                int[] anticipationIconsContinue = new int[config.AnticipationIcons.Length];
                bool[] heavyFailFlag = new bool[config.AnticipationIcons.Length];
                List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
				velocity = new Vector2D(0, config.AnticipatedSpinSpeed);
				// Plays the stop sound on every ReelDirectionChange while this sequence is active;
				// it is attached first and detached last.
				Action<int> playstop = (obj) =>
				{
					var snd = sounds.GetStopReelSound();
					if (snd != null)
						snd.Play();
				};
				actions.Add(new FuncAction(() => engine.ReelDirectionChange += playstop));

				for (int reel = 0; reel < viewReels.Count; reel++)
				{
					{
						int closureReel = reel;
						// Remembers where this reel's pause sits, so it can be replaced below by
						// the longer anticipation pause.
						int AnticipationDelayIndex = actions.Count;
						actions.Add(Delay(spinConfig.SpinStopDelay));
						actions.Add(new FuncAction(() => engine.Stop(closureReel, viewReels[closureReel])));

						// Position right after this reel's stop command; the acceleration block is
						// inserted here so it runs before any actions appended later for this
						// reel.
						int WaitForStopReelIndex = actions.Count;
						for ( int anticipatorIndex = 0 ; anticipatorIndex < config.AnticipationIcons.Length ; anticipatorIndex++)
						{ 
							// Once an anticipator has failed it is not evaluated on any later
							// reel.
							if(heavyFailFlag[anticipatorIndex] == false)
							{
								if(Array.IndexOf(config.AnticipationReels[anticipatorIndex], closureReel) != -1)
								{
									anticipationIconsFound[anticipatorIndex]++;
									int closureAnticipator = anticipatorIndex;
									// Earlier reels already showed enough icons, so this reel
									// waits ContinueDurationAnticipating instead of SpinStopDelay
									// before stopping. For example, with MinIconsForWin 3 and two
									// icons already seen, every following reel in the
									// anticipator's list gets the longer pause.
									if(anticipationIconsContinue[closureAnticipator] >= config.MinIconsForWin - 1)
									{
										actions[AnticipationDelayIndex] = Delay(config.ContinueDurationAnticipating);
									}
									if(viewReels[reel].Contains(config.AnticipationIcons[closureAnticipator]))
									{
										anticipationIconsContinue[closureAnticipator] = anticipationIconsContinue[closureAnticipator] + 1;
										// Only the reel that brings the count exactly to
										// MinIconsForWin - 1 triggers acceleration; later matching
										// reels just wait for their own stop.
										if(anticipationIconsContinue[closureAnticipator] == config.MinIconsForWin - 1)
										{
											var tempActions = new List<AbstractIntervalAction>();
											tempActions.Add(WaitForStopReel(engine, closureReel));
											tempActions.Add(Sounds.Play(sounds.GetReelAccelerationSound()));
											tempActions.Add(new FuncAction(() =>
											{
												// Speeds up only the reels after this one, because
												// this reel and earlier ones have already been told
												// to stop.
												for (int idx = (closureReel + 1); idx < engine.ReelConfig.ReelCount ; idx++)
												{
													engine.ChangeVelocity(idx, velocity, config.AcceleratedDuration);
												}
											}));
											actions.Insert(WaitForStopReelIndex, new SequenceAction(tempActions, true));
										}
										else
										{
											actions.Add(WaitForStopReel(engine, closureReel));
										}
										int anticipatorIdx = anticipatorIndex;
										// After the reel has stopped, starts this anticipator's
										// animation on it and plays its anticipator sound if one
										// exists.
										actions.Add(new FuncAction( () => {
											anticipatorActivators[anticipatorIdx].Start(closureReel, closureAnticipator, -1, config.AnticipationIcons[closureAnticipator]);
											Evtero.Scene.BaseSoundSceneObject snd = sounds.GetAnticipatorSound(closureReel, closureAnticipator);
											if (snd != null) snd.Play();
										}));
									}
									else
									{
										// Checks whether a win is still reachable: reels left plus
										// icons seen so far. For example, with 5 anticipation
										// reels, MinIconsForWin 3, 4 reels found and 1 icon seen:
										// 5 - 4 + 1 = 2 < 3, so the anticipation ends here.
										if(config.AnticipationReels[anticipatorIndex].Length - anticipationIconsFound[anticipatorIndex] + anticipationIconsContinue[closureAnticipator] < config.MinIconsForWin)
										{
											// Cleanup is queued only if this anticipator had shown
											// at least one icon; otherwise nothing was started for
											// it.
											if(anticipationIconsContinue[closureAnticipator] != 0)
											{
												actions.Add(WaitForStopReel(engine, closureReel));
												actions.Add(Sounds.Stop(sounds.GetReelAccelerationSound()));
												int anticipatorIdx = anticipatorIndex;
												bool isLose = anticipationIconsContinue[anticipatorIndex] < config.MinIconsForWin;
												actions.Add(new FuncAction(() => {
													for (int lineIndex = 0; lineIndex < config.AnticipationReels[closureAnticipator].Length; lineIndex++)
													{
														if (isLose)
														{
															anticipatorActivators[anticipatorIdx].Stop(config.AnticipationReels[closureAnticipator][lineIndex], closureAnticipator, -1, closureAnticipator);
														}
														Evtero.Scene.BaseSoundSceneObject snd = sounds.GetAnticipatorSound(lineIndex, closureAnticipator);
														if (snd != null) snd.Stop();
													}
												}));
											}
											// Marks the anticipator as finished whether or not
											// cleanup was queued, so later reels skip it.
											heavyFailFlag[anticipatorIndex] = true;
										}
									}
								}
							}
						}
					}
				}
				// The final cleanup waits for the last reel by engine index before it silences
				// sounds and detaches the stop-sound handler.
				actions.Add(WaitForStopReel(engine, engine.ReelConfig.ReelCount - 1));
				actions.Add(new FuncAction( () =>
				{
					// Stops every anticipator sound on every reel in its list, since several may
					// have been started on different reels.
					for (int anticipatorIndex = 0; anticipatorIndex < config.AnticipationIcons.Length; anticipatorIndex++)
					{
						for (int lineIndex = 0; lineIndex < config.AnticipationReels[anticipatorIndex].Length; lineIndex++)
						{
							Evtero.Scene.BaseSoundSceneObject snd = sounds.GetAnticipatorSound(config.AnticipationReels[anticipatorIndex][lineIndex], anticipatorIndex);
							if (snd != null) snd.Stop();
						}
					}
				}) );
				actions.Add(Sounds.Stop(sounds.GetReelAccelerationSound()));
				actions.Add(new FuncAction(() => engine.ReelDirectionChange -= playstop));
				return new SequenceAction(actions, true);
			}

		}
		#endregion
		#region Sounds
		public static class Sounds
		{
			/// <summary>
			/// Returns a one-shot action that plays the sound when it runs; a null sound makes it
			/// do nothing.
			/// </summary>
			public static AbstractIntervalAction Play(BaseSoundSceneObject sound)
			{
				return new FuncAction(() =>
				{
					if (sound != null)
						sound.Play();
				});
			}

			/// <summary>
			/// Marks the sound as looping, then either posts "sound" to the owning state machine
			/// or, when none is found, plays it directly.
			/// </summary>
			public static AbstractIntervalAction PlayLooping(BaseSoundSceneObject sound)
			{
				return new FuncAction(() =>
				{
					if (sound != null)
					{
						sound.Loop = true;
						if (!IsCanUseStateMachine(sound, "sound"))
							sound.Play();
					}
				});
			}

			/// <summary>
			/// Posts "stop_sound" to the owning state machine when one exists; otherwise it stops
			/// the sound immediately.
			/// </summary>
			public static AbstractIntervalAction Stop(BaseSoundSceneObject sound)
			{
				return new FuncAction(() =>
				{
					if (sound != null && !IsCanUseStateMachine(sound, "stop_sound"))
						sound.Stop();
				});
			}

			/// <summary>
			/// Posts "fade_out" to the owning state machine when one exists. Without one there is
			/// no fade, and the sound is simply stopped.
			/// </summary>
			public static AbstractIntervalAction FadeStop(BaseSoundSceneObject sound)
			{
				return new FuncAction(() =>
				{
					if (sound != null && !IsCanUseStateMachine(sound, "fade_out"))
						sound.Stop();
				});
			}

			/// <summary>
			/// Looks for a state machine on the sound's parent and, failing that, on the
			/// grandparent only. It returns true after posting the named event there, which tells
			/// callers not to act on the sound themselves.
			/// </summary>
			static bool IsCanUseStateMachine(ComplexGameComponent sound, string name)
			{
				SceneObject obj = sound.Parent as SceneObject;
				if (obj != null)
				{
					if(obj.StateMachine == null)
					{
						obj = obj.Parent as SceneObject;
					}

					if (obj != null &&
						obj.StateMachine != null)
					{
						obj.StateMachine.PostEvent(new Events.ParamEvent<FastString>(FastString.Make(name)));
						return true;
					}
				}
				return false;
			}
			
			/// <summary>
			/// Builds the win-sound timeline. Group 0 plays the general win sound for as long as
			/// the all-lines blink, or the wild animation, lasts. Each later group plays one icon's
			/// sound for that group's animation length. The timing mirrors StartLineAnimations so
			/// that sound and visuals stay aligned.
			/// </summary>
			public static AbstractIntervalAction StartLineSound
			(
				ReelEngine engine,
				AnimationLinesData animationData,
				FastString animation,
				float blinkDuration,
				int blinkIterations,
                IReelSoundModel sounds,
				List<IconDescr> wildIcons,
				IWildEnumerator wildEnumerator,
				List<List<int>> viewReels,
				IReelAnimationActivator wildActivator = null
			)
			{
				var actions = new List<AbstractIntervalAction>();
				if (animationData[0].LinesBatch.Count != 0)
				{
					// Blink is built with a null renderer only to read its Duration. Its alpha
					// callback, which uses the renderer, runs only when the action is played, and
					// this one is never played.
					float animationDuration = Line.Blink(null, blinkDuration, blinkIterations).Duration;
					if (wildActivator != null && animationData[0].Wilds.Count > 0)
					{
						var icon = animationData[0].IconsBatch.FindAll(
							p => wildIcons.Any(wild => wild.IconIndex == p.DrawableIndex)
						).FirstOrDefault();
						if (icon != null)
							animationDuration = wildActivator.AnimationDuration(
								icon.Reel, icon.Line, icon.DrawableIndex, WildActivator.CycleAnimation);
					}
					actions.Add(Stop(sounds.GetStartSpinSound()));
					actions.Add(Play(sounds.GetWinSound()));
					actions.Add(Delay(animationDuration));
					actions.Add(Stop(sounds.GetWinSound()));
				}
				for (int i = 1; i < animationData.Count; i++)
				{
					float animationDuration = 0f;
					int soundIndex = -1;
					// The group duration becomes the longest matching icon animation. A wild in
					// the group replaces it with the wild activator's cycle length.
					foreach (var iconIndex in animationData[i].IconsBatch)
					{
						if (iconIndex.IsAnimated)
						{
							var scene_object = engine.IconModel.Icon(iconIndex.DrawableIndex, true);
							AbstractIntervalAction action = null;
							if (scene_object != null && scene_object.Actions.TryGetValue(animation, out action) && action.Duration > animationDuration)
								animationDuration = action.Duration;
							if (animationData[i].Wilds.Count > 0 && wildActivator != null)
							{
								int wildDrawableIndex = -1;
								foreach (var icon in animationData[i].IconsBatch.Where(
									icon => wildIcons.Any(wild => wild.IconIndex == icon.DrawableIndex)))
									wildDrawableIndex = icon.DrawableIndex;
								if (wildDrawableIndex != -1)
								{
									int wildIndex = wildEnumerator.GetIconIndex(wildDrawableIndex, iconIndex.Reel, viewReels);
									animationDuration = wildActivator.AnimationDuration(iconIndex.Reel,
										iconIndex.Line, wildIndex, WildActivator.CycleAnimation);
								}
							}
							if (soundIndex == -1 && 
								!wildIcons.Any(wildIcon => wildIcon.IconIndex == iconIndex.DrawableIndex || wildIcon.IconIndex == 2)
								)
								soundIndex = iconIndex.DrawableIndex;
						}
					}
					// Falls back to the first icon of the group when no animated non-wild icon
					// supplied a sound.
					if (soundIndex == -1 && animationData[i].IconsBatch.Count > 0) soundIndex = animationData[i].IconsBatch.First().DrawableIndex;
					var sound = engine.IconModel.GetIconSound(soundIndex);
					actions.Add(Play(sound));
					actions.Add(Delay(animationDuration));
					actions.Add(Stop(sound));
				}
				// Returns an EmptyAction when there were no lines and no later groups, so callers
				// always receive a runnable action.
				if (actions.Count > 0)
					return new SequenceAction(actions);
				else return new EmptyAction();
			}
			
		}
		#endregion
		#region Line
		public static class Line
		{
			/// <summary>
			/// Linear blend of two byte values. For example, tween(255, 1, 0.5f) = 255 + (-254 *
			/// 0.5) = 128.
			/// </summary>
			static Func<byte, byte, float, byte> tween = (v1, v2, amount) => { return (byte)(v1 + (v2 - v1) * amount); };
			/// <summary>
			/// Fades every drawn line's alpha from 255 down to 1 and back up again, each half
			/// taking blinkDuration, and repeats this iterations times. The renderer's line list is
			/// read on every value change, so lines added later are also affected.
			/// </summary>
			public static AbstractIntervalAction Blink(IReelsLinesObject renderer, float blinkDuration, int iterations)
			{
				Action<byte> execute = (alpha) =>
				{
					foreach (var line in renderer.DrawableLines)
					{
						var color = line.Color;
						line.Color = new Evtero.Color(color.R, color.G, color.B, alpha);
					}
				};
				var interpolateFrom = new InterpolateAction<byte>().WithParameters(blinkDuration, 1, 255, tween);
				interpolateFrom.ValueChange += execute;
				var interpolateTo = new InterpolateAction<byte>().WithParameters(blinkDuration, 255, 1, tween);
				interpolateTo.ValueChange += execute;
				var sequence = new SequenceAction(new AbstractIntervalAction[] { interpolateTo, interpolateFrom });

				return new RepeatAction(sequence, (uint)iterations);
			}

			/// <summary>
			/// The entity is looked up when the action runs, not when it is built, so it reflects
			/// what the engine has stopped on that cell at that time.
			/// </summary>
			public static AbstractIntervalAction StartAnimationOnIcon(ReelEngine engine, int reelIndex, int lineIndex,  FastString animation)
			{
				return new FuncAction(() =>
					{
						Entity entity = engine.GetStopedEntity(reelIndex, lineIndex);
						engine.StartAnimation(entity, animation);
					}
				);
			
			}

			public static AbstractIntervalAction StopAnimationOnIcon(ReelEngine engine, int reelIndex, int lineIndex, FastString animation)
			{
				return new FuncAction(() =>
					{
						Entity entity = engine.GetStopedEntity(reelIndex, lineIndex);
						engine.StopAnimation(entity, animation);
					}
				);
			}

			/// <summary>
			/// Clears first, so only the given lines are drawn and any alpha left over from a
			/// previous blink is reset.
			/// </summary>
			public static AbstractIntervalAction AddLinesToDraw(IReelsLinesObject renderer, List<ColoringLine> lines)
			{
				return new SequenceAction(new[]
				{
					ClearLines(renderer),
					new FuncAction(()=>{renderer.DrawableLines.AddRange(lines);})
				});
			}

			/// <summary>
			/// Restores full alpha before removing the lines, because Blink changes the colours on
			/// the line objects themselves and the same objects may be drawn again later.
			/// </summary>
			public static AbstractIntervalAction ClearLines(IReelsLinesObject renderer)
			{
				return new FuncAction(() =>
				{
					foreach (var line in renderer.DrawableLines)
					{
						var color = line.Color;
						line.Color = new Evtero.Color(color.R, color.G, color.B, 255);
					}
					renderer.DrawableLines.Clear();
				});
			}

			/// <summary>
			/// Builds the visual win timeline. Group 0 draws all winning lines, starts wild
			/// animations and blinks them. Each later group stops wilds that have left, starts
			/// wilds in the group and starts the "repeated" animation on its animated icons. It
			/// then draws and blinks that group's lines, stops the icon animations and clears the
			/// lines. The same Blink instance is queued for every group.
			/// </summary>
			public static AbstractIntervalAction StartLineAnimations
			(
				ReelEngine engine,
				IReelsLinesObject renderer,
				AnimationLinesData animationData,
				FastString animation,
				float blinkDuration,
				int blinkIterations,
				List<IconDescr> wildIcons,
				IWildEnumerator wildEnumerator,
				List<List<int>> viewReels,
				IReelAnimationActivator wildActivator = null
			)
			{
				float animationDuration = 0;
				var action = Blink(renderer, blinkDuration, blinkIterations);
				var actions = new List<AbstractIntervalAction>();
				if (animationData[0].LinesBatch.Count > 0)
				{
					actions.Add(AddLinesToDraw(renderer, animationData[0].LinesBatch));
					if (wildActivator != null && animationData[0].Wilds.Count > 0)
					{
						IconIndex icon = null;
						foreach (IconIndex p in animationData[0].IconsBatch)
                            if (wildIcons.Any(wild => wild.IconIndex == p.DrawableIndex))
                            {
                                icon = p;
                                break;
                            }
						if (icon != null)
							animationDuration = wildActivator.AnimationDuration(
								icon.Reel, icon.Line, icon.DrawableIndex, WildActivator.CycleAnimation);
						actions.Add(new FuncAction(() => {
							for (int j = 0; j < animationData[0].Wilds.Count; j++)
							{
								int wild = animationData[0].Wilds[j];
								// Handles every icon of the batch that sits on a reel listed in
								// Wilds.
								var result = animationData[0].IconsBatch.FindAll((p) => { return p.Reel == wild; });
								foreach (IconIndex iconIndex in result)
								{
									int viewReelCount = viewReels[iconIndex.Reel].Count;
									var checkWildEn = viewReels[iconIndex.Reel].GetRange(iconIndex.Line, viewReelCount - iconIndex.Line).TakeWhile(p => p == iconIndex.DrawableIndex).ToList();
									var countWild = checkWildEn.Count();
									var wildPosition = wildEnumerator.GetIconPosition(iconIndex.Line, countWild);
									var wildIndex = wildEnumerator.GetIconIndex(iconIndex.DrawableIndex, iconIndex.Reel, viewReels);
									wildActivator.Start(iconIndex.Reel, wildPosition, wildIndex, WildActivator.CycleAnimation);
								}
							}
						}));
					}
					// When a wild animation length is known, the blink is wrapped to last that
					// long; otherwise it runs for its own length.
					actions.Add(animationDuration > 0f ? new TimedAction(action, animationDuration) : action);
				}

				for (int i = 1; i < animationData.Count; i++)
				{
					animationDuration = 0f;
					// The sets compare IconIndex values using IconIndex's own equality. After the
					// first ExceptWith, the previous set holds only icons that left. That set
					// shares nothing with the current one, so the second ExceptWith leaves the
					// current group whole.
					var lastAnimatedIconsPerSecond = new HashSet<IconIndex>(animationData[i - 1].IconsBatch);
					var currAnimatedIconsPerSecond = new HashSet<IconIndex>(animationData[i].IconsBatch);
					lastAnimatedIconsPerSecond.ExceptWith(currAnimatedIconsPerSecond);
                    currAnimatedIconsPerSecond.ExceptWith(lastAnimatedIconsPerSecond);
					// Wild icons that are no longer in the group have their cycle animation
					// stopped before the new group starts.
					foreach (var wild in lastAnimatedIconsPerSecond)
					{
						int iconIndex = wild.DrawableIndex;
						if (wildIcons.Any(p => p.IconIndex == iconIndex) && wildActivator != null)
						{
							int reel = wild.Reel;
							int line = wild.Line;
							int viewReelCount = viewReels[reel].Count;
							var checkWildEn = viewReels[reel].GetRange(line, viewReelCount - line).TakeWhile(p => p == wild.DrawableIndex).ToList();
							var countWild = checkWildEn.Count();
							var wildIndex = wildEnumerator.GetIconIndex(wild.DrawableIndex, reel, viewReels);
							var wildPosition = wildEnumerator.GetIconPosition(line, countWild);
							actions.Add(new FuncAction(() => {
								wildActivator.Stop(reel, wildPosition, wildIndex, WildActivator.CycleAnimation);
							}));
						}
					}
					// Starts the cycle animation for each wild icon in the current group, placed
					// through the same run-length position as in group 0.
					foreach (var wild in currAnimatedIconsPerSecond)
					{
						int iconIndex = wild.DrawableIndex;
						if (wildIcons.Any(p => p.IconIndex == iconIndex) && wildActivator != null)
						{
							int reel = wild.Reel;
							int line = wild.Line;
							int viewReelCount = viewReels[reel].Count;
							int wildDrawableIndex = wild.DrawableIndex;
							var checkWildEn = viewReels[reel].GetRange(line, viewReelCount - line).TakeWhile(p => p == wildDrawableIndex).ToList();
							var countWild = checkWildEn.Count();
							var wildIndex = wildEnumerator.GetIconIndex(wild.DrawableIndex, reel, viewReels);
							var wildPosition = wildEnumerator.GetIconPosition(line, countWild);
							actions.Add(new FuncAction(() => {
								wildActivator.Start(reel, wildPosition, wildIndex, WildActivator.CycleAnimation);
							}, false));
						}
					}
					foreach (var iconIndex in animationData[i].IconsBatch)
					{
						if (iconIndex.IsAnimated)
						{
							var scene_object = engine.IconModel.Icon(iconIndex.DrawableIndex, true);
							AbstractIntervalAction iconAction = null;
							// Takes the longest animation among the animated icons. A wild in the
							// group then overrides it with the wild activator's length.
							if (scene_object != null && scene_object.Actions.TryGetValue(animation, out iconAction) && iconAction.Duration > animationDuration)
								animationDuration = iconAction.Duration;
							if (animationData[i].Wilds.Count > 0 && wildActivator != null)
							{
								var icon = animationData[i].IconsBatch.FindAll(p =>
									wildIcons.Any(wild => wild.IconIndex == p.DrawableIndex))
									.FirstOrDefault();
								if (icon != null)
									animationDuration = wildActivator.AnimationDuration(
										iconIndex.Reel, icon.Line, icon.DrawableIndex, WildActivator.CycleAnimation);
							}
							actions.Add(StartAnimationOnIcon(engine, iconIndex.Reel, iconIndex.Line, FastString.Make("repeated")));
						}
						else if (wildActivator != null)
						{
							animationDuration = wildActivator.AnimationDuration(
								iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, WildActivator.CycleAnimation);
						}
                    }
					actions.Add(AddLinesToDraw(renderer, animationData[i].LinesBatch));
					actions.Add(animationDuration > 0f ? new TimedAction(action, animationDuration) : action);
					// Every icon in the batch gets a stop for "repeated", including icons that
					// were not animated.
					foreach (var iconIndex in animationData[i].IconsBatch)
					{
						actions.Add(StopAnimationOnIcon(engine, iconIndex.Reel, iconIndex.Line, "repeated"));
					}
					actions.Add(ClearLines(renderer));
				}
				// Returns an EmptyAction when no actions were queued, so callers always receive a
				// runnable action.
				if (actions.Count > 0)
					return new SequenceAction(actions);
				else return new EmptyAction();
			}
		}
		#endregion
	}
	#endregion


}
