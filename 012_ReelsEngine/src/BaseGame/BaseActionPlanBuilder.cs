/*
 * Builds the timed action plans that drive a reel game: starting a spin, stopping the reels with
 * or without anticipation, and presenting wins. The win builders collect the polylines of winning
 * lines into a first AnimationLinesDataItem. They then scan the visible grid for wild runs that a
 * win touches and queue start and stop actions for the wild activator. Finally they hand the data
 * to one of three sequence builders that order wild, line and sound actions. Flat grid positions
 * are decoded with the cached reel count as reel = index % reelCount and row = index / reelCount.
 * The viewReels grid is shared and changed in place when a full-height wild fills its column, so
 * everything built after that point sees the filled column.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Evtero;
using Evtero.Graphics;
using Evtero.Actions;

using ReelsEngine.Lines;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.ReelsSceneObjects;

namespace ReelsEngine.BaseGame
{
    public class BaseActionPlanBuilder : AbstractActionPlanBuilder
    {
        /// <summary>
        /// Source of the reel configuration and target of the spin and line actions built below.
        /// </summary>
        protected ReelEngine engine;
        /// <summary>
        /// Supplies winning-line polylines and bound shapes; it is indexed from zero, while
        /// Line.LineIndex is one-based with 0 reserved for non-line wins.
        /// </summary>
        protected ILineModel lineModel;
        protected IReelsLinesObject lineRenderer;
        protected FastString animationName;
        /// <summary>
        /// One activator per anticipation entry, indexed like
        /// IAnticipationConfig.AnticipationIcons; may be null, and then anticipator stopping is
        /// skipped.
        /// </summary>
        protected IList<IReelAnimationActivator> anticipatorActivator;
        /// <summary>
        /// May be null; every wild start or stop is guarded on it, so with no activator no wild
        /// animation is queued.
        /// </summary>
        protected IReelAnimationActivator wildActivator;
        protected IReelAnimationActivator featureActivator;
        /// <summary>
        /// Cached reel count used to split flat grid indexes; for example, with 5 reels index 12 is
        /// reel 2, row 2.
        /// </summary>
        protected int reelCount;
        /// <summary>
        /// Stateless helper shared by all calls; each Exclude call returns new polyline data rather
        /// than keeping any.
        /// </summary>
        PolylineExcluder lineExcluder;
        /// <summary>
        /// Icon descriptors treated as wilds; each one is scanned on every reel during wild
        /// detection.
        /// </summary>
        protected List<IconDescr> WildIcons;
        protected IWildEnumerator WildEnumerator;

        public BaseActionPlanBuilder(ReelEngine engine,
             ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            FastString animationName,
            IList<IReelAnimationActivator> anticipatorActivator,
            IReelAnimationActivator wildActivator,
            IReelAnimationActivator featureActivator,
            List<IconDescr> wildIcons,
            IWildEnumerator wildEnumerator)
        {
            this.engine = engine;
            // Read once here, so a reel-count change in the engine config later is not seen by the
            // index decoding.
            this.reelCount = engine.ReelConfig.ReelCount;
            this.lineModel = lineModel;
            this.lineRenderer = lineRenderer;

            this.animationName = animationName;

            this.anticipatorActivator = anticipatorActivator;
            this.wildActivator = wildActivator;
            this.featureActivator = featureActivator;
            this.WildIcons = wildIcons;
            this.WildEnumerator = wildEnumerator;
            // Created here rather than injected, so subclasses share this excluder.
            this.lineExcluder = new PolylineExcluder();
        }

        /// <summary>
        /// The order matters: wilds and anticipators from the previous spin are stopped and lines
        /// cleared before the looping spin sound and the reel motion begin, and the speed is
        /// applied as a purely vertical vector.
        /// </summary>
        public virtual AbstractIntervalAction BuildStartSpinPlan(ISpinConfig config, IReelSoundModel sounds, IAnticipationConfig anticipatorConfig)
        {
            return new SequenceAction(
                BuildStopWildPlan(),
                BuildStopAnticipatorAnimations(anticipatorConfig),
                ActionPlans.Line.ClearLines(lineRenderer),
                ActionPlans.Sounds.PlayLooping(sounds.GetStartSpinSound()),
                ActionPlans.Spin.SpinStart(engine, config.SpinStartDelay, new Vector2D(0, (float)config.SpinSpeed), config.AccelerationDuration));
        }

        /// <summary>
        /// Wrapped in a FuncAction so deinitialization happens when the plan reaches this step, not
        /// when the plan is built; a null activator makes it a no-op.
        /// </summary>
        public virtual AbstractIntervalAction BuildStopWildPlan()
        {
            return new FuncAction(() => 
            {
                if (wildActivator != null)
                {
                    wildActivator.Deinitialize();
                }
            }, true);
        }

        /// <summary>
        /// Stops reels in the plain order and then fades out the looping sound started by
        /// BuildStartSpinPlan.
        /// </summary>
        public virtual AbstractIntervalAction BuildStopRegularSpinPlan(List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            return new SequenceAction(
                ActionPlans.Spin.RegularSpinStop(engine, config.SpinStopDelay, viewReels, sounds),
                ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound())
                );
        }

        /// <summary>
        /// Same shape as the regular stop, but the reels stop through the anticipation path, which
        /// also receives the anticipator activators.
        /// </summary>
        public virtual AbstractIntervalAction BuildStopAnticipatedSpinPlan(List<List<int>> viewReels, IAnticipationConfig config, ISpinConfig spinConfig, IReelSoundModel sounds)
        {
            List<AbstractIntervalAction> animations = new List<AbstractIntervalAction>();
            animations.Add(ActionPlans.Spin.AnticipationSpinStop(engine, viewReels, config, spinConfig, anticipatorActivator, sounds));
            animations.Add(ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound()));
            return new SequenceAction(animations, true);
        }

        /// <summary>
        /// Visits every reel against every anticipation entry j and stops activator j on reel i
        /// only when reel i is listed in AnticipationReels[j]; this needs at least
        /// AnticipationIcons.Length activators in the list.
        /// </summary>
        public virtual AbstractIntervalAction BuildStopAnticipatorAnimations(IAnticipationConfig config)
        {
            return new FuncAction(
                () =>
                {
                    if (anticipatorActivator != null)
                    {
                        for (int i = 0; i < engine.ReelConfig.ReelCount; ++i)
                        {
                            for (int j = 0; j < config.AnticipationIcons.Length; ++j)
                            {
                                if (Array.IndexOf(config.AnticipationReels[j], i) != -1)
                                {
                                    anticipatorActivator[j].Stop(i, j, -1, config.AnticipationIcons[j]);
                                }
                            }
                        }
                    }
                }, true);
        }

        /// <summary>
        /// Chooses the shape that cuts a hole in a line: the whole-reel bound when a wild fills the
        /// column, otherwise the single-symbol bound.
        /// </summary>
        protected virtual Tuple<ColoringLine, PolylineData> GetBoundParams(bool isWildFulSize, int reelIndex, int icon, int drawId)
        {
            if (isWildFulSize)
            {
                return new Tuple<ColoringLine, PolylineData>(lineModel.GetReelBoundLine(reelIndex, icon), lineModel.GetReelBoundLineData(reelIndex, icon));
            }
            else
            {
                return new Tuple<ColoringLine, PolylineData>(lineModel.GetSymbolBoundLine(icon), lineModel.GetSymbolBoundLineData(icon));
            }
        }

        /// <summary>
        /// Builds one highlight item for a winning line: each icon on the line gets a bound outline
        /// in the line's colour, the line's polyline has every bound cut out of it in turn, and the
        /// cut polyline is appended last in white at the original width.
        /// </summary>
        protected virtual AnimationLinesDataItem MakeExcludedLineDataItem(Line winLine, List<List<int>> viewReels, int wildIconIndex = -1)
        {
            AnimationLinesDataItem line = new AnimationLinesDataItem();
            // Line indexes are one-based in Line and zero-based in the line model.
            int lineIndex = winLine.LineIndex - 1;
            PolylineData lineData = lineModel.GetLineData(lineIndex);

            // The colour of the first vertex is taken as the colour of the whole line.
            var color = lineModel.GetLine(lineIndex).Line.Vertices[0].Color;
            float width = lineModel.GetLine(lineIndex).Line.Width;
            foreach (int iconIndex in winLine.IconsIndexes)
            {
                int reelIndex = iconIndex % reelCount;
                int reelPosition = iconIndex / reelCount;
                int icon = viewReels[reelIndex][reelPosition];
                int viewSize = viewReels[reelIndex].Count;
                // A position counts as a full-size wild only when it holds the given wild and the
                // enumerator's wild size equals the column height; with the default -1 no icon
                // matches, so every position uses the symbol bound.
                bool isWildFulSize = (icon == wildIconIndex && WildEnumerator.WildSize == viewSize);

                line.IconsBatch.Add(new IconIndex(reelIndex, reelPosition, icon, !isWildFulSize));
                var boundParams = GetBoundParams(isWildFulSize, reelIndex, iconIndex, icon);
                boundParams.Item1.Color = color;
                // Exclusions chain, so each bound is removed from the polyline already cut by the
                // earlier icons.
                lineData = lineExcluder.Exclude(lineData, boundParams.Item2);
                line.LinesBatch.Add(new ColoringLine(boundParams.Item1));
            }
            line.LinesBatch.Add(new ColoringLine(Color.White, new Polyline(lineData, width)));
            return line;
        }

        /// <summary>
        /// True when any win line has an icon on the given reel at one of the given rows;
        /// BuildWildAnimations passes rows from a wild's start row to the bottom of the column.
        /// </summary>
        protected virtual bool ContainsReel(List<Line> winLines, List<List<int>> viewReels, int reel, List<int> wildIndxes)
        {
            foreach (var line in winLines)
            {
                foreach (var index in line.IconsIndexes)
                {
                    int i = index % reelCount;
                    int j = index / reelCount;
                    if (i == reel && wildIndxes.Contains(j))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Presents regular wins: the first item shows all line polylines, wilds touched by a win
        /// are animated, and then each winning line gets its own cut-out item.
        /// </summary>
        public virtual AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            AnimationLinesData data = new AnimationLinesData();
            AnimationLinesDataItem item = new AnimationLinesDataItem();

            foreach (Line line in winLines)
            {
                // LineIndex 0 marks a non-line win, which has no polyline to draw.
                if (line.LineIndex != 0)
                {
                    item.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
                }
            }
            data.Add(item);
            {
                List<AbstractIntervalAction> startWilds = new List<AbstractIntervalAction>();
				List<AbstractIntervalAction> stopWilds = new List<AbstractIntervalAction>();

	            {
	                List<int> wilds = new List<int>();
                      
					// Same wild scan as BuildWildAnimations, except that the wild reels are
					// collected into a local list and later copied to every item, instead of going
					// only to the first item.
					for (int i = 0; i < viewReels.Count; i++)
					{
						foreach (var icon in WildIcons)
						{
							for (int j = 0; j < viewReels[i].Count; j++)
							{
								int l2 = j;
								int wild = icon.IconIndex;
								// l1 is the row above j, or j itself on the top row; on the top
								// row next is -1, so the top icon always counts as the start of a
								// run.
								int l1 = j > 0 ? j - 1 : j;
	                            
								int cur = viewReels[i][l2];
								int next = l2 != l1 ? viewReels[i][l1] : -1;

								int listSize = viewReels[i].Count;
								// winIndex is the run of consecutive wild icons starting at row j;
								// for the column [3,7,7] with wild 7 and j = 1 this is [7,7], a
								// run of two.
								List<int> winIndex = viewReels[i].GetRange(l2, listSize - l2).TakeWhile(p => p == wild).ToList();
	                                 
	                            List<int> iconIndexes = GetWildIndexes(l2, listSize);


									// A wild is animated only at the first row of a run (cur
									// differs from the icon above), only when it is the scanned
									// wild, and only when some win line touches its reel at this
									// row or below.
									if (l2 != -1 && ContainsReel(winLines, viewReels, i, iconIndexes) && cur != next &&
										cur == icon.IconIndex && wildActivator != null)
									{
										int l = i;
	                            
										int k = WildEnumerator.GetIconPosition(j, winIndex.Count);
										int m = WildEnumerator.GetIconIndex(icon.IconIndex, i, viewReels);

										// A non-long wild that is as tall as the column overwrites
										// the whole column in viewReels, so later rows of this
										// reel no longer start a run and the line items below
										// treat the column as wild.
										if (WildEnumerator.WildSize == listSize && !icon.IsLong)
										{
											for (int p = 0; p < viewReels[l].Count; p++)
											{
												viewReels[i][p] = icon.IconIndex;
											}
										}
										// A reel can be added more than once when several runs on
										// it qualify.
										wilds.Add(i);
										InsertWildAnimations(viewReels, startWilds, stopWilds, item, l, k, m, l2);

										item.IconsBatch.Add(new IconIndex(i, j, wild, true));
									}
							}
						}
					}

					// Runs after the wild scan, so the filled wild columns are already in
					// viewReels when lines are checked for wilds.
					foreach (Line line2 in winLines)
                	{
						// Fresh for each line; it only keeps a line from being added twice when
						// several of its icons are wilds.
						List<Line> winLineLst = new List<Line>();
						if (line2.LineIndex != 0)
						{
							foreach (IconDescr iconDescr in WildIcons)
								foreach (int index in line2.IconsIndexes)
								{
										int i = index % reelCount;
										int j = index / reelCount;
	                
										if (viewReels[i][j] == iconDescr.IconIndex && !winLineLst.Contains(line2))
										{
											// The item is built for the first wild found on the
											// line, taking the wild icon order from WildIcons
											// first and then the line's icon order.
											item = MakeExcludedLineDataItem(line2, viewReels, iconDescr.IconIndex);
											data.Add(item);
											winLineLst.Add(line2);
										}
								}

							// A line with no wild icon still gets a cut-out item, but every
							// position uses the symbol bound.
							if (!winLineLst.Contains(line2))
							{
	                            //excluding
								item = MakeExcludedLineDataItem(line2, viewReels);
								data.Add(item);
							}
						}
                	}

					// Every item, including the first all-lines item, carries the same list of
					// wild reels.
					for (int i = 0; i < data.Count; i++)
					{
						data[i].Wilds.AddRange(wilds);
					}
	            }

                return new SequenceAction(MakeRegularLineSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, config.BlinkIterations));
            }
        }

        /// <summary>
        /// Hook with no behaviour here; InsertWildAnimations queues it after each wild start, so a
        /// subclass can add work that depends on the changed grid.
        /// </summary>
        protected virtual void StartAdditionalWildAnimation(List<List<int>> viewReels)
        {
        }

        /// <summary>
        /// Presents bonus wins: the first item shows the line polylines, and a second item outlines
        /// in yellow every icon of each line whose first icon is icon 0.
        /// </summary>
        public virtual AbstractIntervalAction BuildBonusLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            AnimationLinesData data = new AnimationLinesData();
            AnimationLinesDataItem item = new AnimationLinesDataItem();
            List<int> zeroIcons = new List<int>();

            foreach (Line line in winLines)
            {
                List<int> iconsIndexes = line.IconsIndexes;

                // The projection maps icon 0 to 0 and everything else to -1, so FirstOrDefault
                // yields 0 when the line's first icon is 0, and also for a line with no icons,
                // because default int is 0.
                int firstZeroIndex = iconsIndexes
	            	.Select(p =>
	                {
	                    int icon = viewReels[p % reelCount][p / reelCount];
	                    return icon == 0 ? icon : -1;
	                }).FirstOrDefault();

				if (firstZeroIndex == 0)
				{
	                 zeroIcons.AddRange(line.IconsIndexes);
				}

                if (line.LineIndex != 0)
                {
                    item.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
                }
            }
            data.Add(item);

            item = new AnimationLinesDataItem();
            foreach (int index in zeroIcons)
            {
                // The flat grid index is passed to GetSymbolBoundLine directly, and only the
                // bound's Line is kept, recoloured yellow.
                item.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(index).Line));
                int i = index % reelCount;
                int j = index / reelCount;
                int icon = viewReels[i][j];
                item.IconsBatch.Add(new IconIndex(i, j, icon, true));
            }
            data.Add(item);

            // No wild actions are built for bonus wins, so both wild lists are empty.
            return new SequenceAction(MakeCustomSequenceActions(viewReels, new List<AbstractIntervalAction>(), new List<AbstractIntervalAction>(), data, config, sounds, config.BlinkIterations));
        }

        /// <summary>
        /// Presents scatter wins: line polylines first, then wild animations, then a yellow outline
        /// item for the scatter positions.
        /// </summary>
        public virtual AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            AnimationLinesData data = new AnimationLinesData();
            AnimationLinesDataItem item = new AnimationLinesDataItem();

            foreach (Line line in winLines)
            {
                if (line.LineIndex != 0)
                {
                    item.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
                }
            }
            data.Add(item);

            // Only the first win with LineIndex 0 supplies the scatter positions; if none exists
            // the scatter item is still added, just empty.
            List<int> scatterIndexes = null;
            for (int i = 0; i < winLines.Count; ++i)
            {
                if (winLines[i].LineIndex == 0)
                {
                    scatterIndexes = winLines[i].IconsIndexes;
                    break;
                }
            }

            {
                List<AbstractIntervalAction> startWilds = new List<AbstractIntervalAction>();
				List<AbstractIntervalAction> stopWilds = new List<AbstractIntervalAction>();
	            // Wilds are added to the first item and recorded on data[0], which is why that
	            // item is added to data before this call.
	            BuildWildAnimations(viewReels, winLines, data, startWilds, stopWilds, item);

                item = new AnimationLinesDataItem();
                if (scatterIndexes != null)
                {
                    foreach (int index in scatterIndexes)
                    {
                        item.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(index).Line));
                        int i = index % reelCount;
                        int j = index / reelCount;
                        int icon = viewReels[i][j];
                        item.IconsBatch.Add(new IconIndex(i, j, icon, true));
                    }
                }
                data.Add(item);

                return new SequenceAction(MakeCustomSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, config.BlinkIterations));
            }
        }

        /// <summary>
        /// A spin with no win returns only a delay, so no line, wild or sound actions run.
        /// </summary>
        public virtual AbstractIntervalAction BuildFreeSpinsLineAnimation(
            List<Line> winLines,
            List<List<int>> viewReels,
            ISpinConfig config,
            IReelSoundModel sounds)
        {
            if (!CheckWinLinesEnabled(winLines, viewReels))
            {
                return ActionPlans.Delay(config.NoWinDelay);
            }
            AnimationLinesData data = new AnimationLinesData();
            AnimationLinesDataItem item = new AnimationLinesDataItem();

            foreach (Line line in winLines)
            {
                if (line.LineIndex != 0)
                {
                    item.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
                }
            }
            data.Add(item);

            {
                List<AbstractIntervalAction> startWilds = new List<AbstractIntervalAction>();
                List<AbstractIntervalAction> stopWilds = new List<AbstractIntervalAction>();
                // Changes viewReels in place when a full-height wild fills its column, before the
                // sequence that receives the grid is built.
                BuildWildAnimations(viewReels, winLines, data, startWilds, stopWilds, item);

                return new SequenceAction(MakeSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, config.BlinkIterations));
            }
        }

        /// <summary>
        /// Same as the free-spin plan except that one blink iteration is passed instead of the
        /// configured count.
        /// </summary>
        public virtual AbstractIntervalAction BuildAutoSpinsLineAnimation(
            List<Line> winLines,
            List<List<int>> viewReels,
            ISpinConfig config,
            IReelSoundModel sounds)
        {
            if (!CheckWinLinesEnabled(winLines, viewReels))
            {
                return ActionPlans.Delay(config.NoWinDelay);
            }

            AnimationLinesData data = new AnimationLinesData();
            AnimationLinesDataItem item = new AnimationLinesDataItem();

            foreach (Line line in winLines)
            {
                if (line.LineIndex != 0)
                {
                    item.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
                }
            }
            data.Add(item);

            {
                List<AbstractIntervalAction> startWilds = new List<AbstractIntervalAction>();
                List<AbstractIntervalAction> stopWilds = new List<AbstractIntervalAction>();
                BuildWildAnimations(viewReels, winLines, data, startWilds, stopWilds, item);

                return new SequenceAction(MakeSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, 1));
            }
        }

        /// <summary>
        /// Chooses the reel-stop plan from the spin config's anticipation flag.
        /// </summary>
        public virtual AbstractIntervalAction CheckAnticipationsBehavior(List<List<int>> viewReels, IAnticipationConfig anticipationConfig, ISpinConfig spinConfig, IReelSoundModel sounds)
        {
            if (spinConfig.UseAnticipation)
            {
                return BuildStopAnticipatedSpinPlan(viewReels, anticipationConfig, spinConfig, sounds);
            }
            else
            {
                return BuildStopRegularSpinPlan(viewReels, spinConfig, sounds);
            }
        }

        /// <summary>
        /// Free spins stop exactly like a normal spin here; it exists as a separate point a
        /// subclass can override.
        /// </summary>
        public virtual AbstractIntervalAction StopFreeSpinBehavior(List<List<int>> viewReels, IAnticipationConfig anticipationConfig, ISpinConfig spinConfig, IReelSoundModel sounds)
        {
            return CheckAnticipationsBehavior(viewReels, anticipationConfig, spinConfig, sounds);
        }

        /// <summary>
        /// Scans every reel, every wild descriptor and every row for the start of a wild run that a
        /// win line reaches, queues its start and stop actions, and adds its cell to the item; data
        /// must already hold at least one item.
        /// </summary>
        protected virtual void BuildWildAnimations(List<List<int>> viewReels, List<Line> winLines, AnimationLinesData data, List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds, AnimationLinesDataItem item)
        {
            for (int i = 0; i < viewReels.Count; i++)
            {
                foreach (var icon in WildIcons)
                {
                    for (int j = 0; j < viewReels[i].Count; j++)
                    {
                        int l2 = j;
                        int wild = icon.IconIndex;
                        int l1 = j > 0 ? j - 1 : j;

                        int cur = viewReels[i][l2];
                        // Named next but holds the icon above row j, or -1 on the top row, so the
                        // top row always counts as the start of a run.
                        int next = l2 != l1 ? viewReels[i][l1] : -1;

                        int listSize = viewReels[i].Count;
                        List<int> borderIconsIndexes = viewReels[i].GetRange(l2, listSize - l2).TakeWhile(p => p == wild).ToList();
                        List<int> iconIndexes = GetWildIndexes(l2, listSize);

                        if (l2 != -1 && ContainsReel(winLines, viewReels, i, iconIndexes) && cur != next && 
							cur == icon.IconIndex && wildActivator != null)
                        {
                            int l = i;

                            // Position and index of the wild animation come from the enumerator,
                            // using the run length and the icon's layout on the reel.
                            int k = WildEnumerator.GetIconPosition(j, borderIconsIndexes.Count);
                            int m = WildEnumerator.GetIconIndex(icon.IconIndex, i, viewReels);

                            // A non-long wild that fills the column rewrites the whole column, so
                            // later rows of this reel compare equal to the row above and are not
                            // animated again.
                            if (WildEnumerator.WildSize == listSize && !icon.IsLong)
                            {
                                for (int p = 0; p < viewReels[l].Count; p++)
                                {
                                    viewReels[i][p] = icon.IconIndex;
                                }
                            }
                            data[0].Wilds.Add(i);
                            InsertWildAnimations(viewReels, startWilds, stopWilds, item, l, k, m, l2);

                            item.IconsBatch.Add(new IconIndex(i, j, wild, true));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parameters are captured by each lambda, so every queued action keeps the reel, position,
        /// index and row given for this wild.
        /// </summary>
        protected virtual void InsertWildAnimations(
                                       List<List<int>> viewReels,
                                       List<AbstractIntervalAction> startWilds,
                                       List<AbstractIntervalAction> stopWilds,
                                       AnimationLinesDataItem item,
                                       int closureReel, int wildPosition, int wildIndex, int lineIndex)
        {
            startWilds.Add(
                new FuncAction(() =>
                {
                    wildActivator.Start(closureReel, wildPosition, wildIndex, lineIndex);
                }, true));
            // The duration is read from the activator when the plan is built, and this delay
            // carries it into the start list.
            startWilds.Add(ActionPlans.Delay(wildActivator.AnimationDuration(closureReel, wildPosition, wildIndex, lineIndex)));
            startWilds.Add(
                new FuncAction(() =>
                {
                    StartAdditionalWildAnimation(viewReels);
                }, true));
            // Stop actions go to a separate list so the caller can run them after the line
            // animation.
            stopWilds.Add(
                new FuncAction(() =>
                {
                    wildActivator.Stop(closureReel, wildPosition, wildIndex, lineIndex);
                }, true));
        }

        /// <summary>
        /// Returns the rows from lineIndex to the bottom; for example, (1, 3) gives [1, 2]. A
        /// lineIndex above lineCount would give a negative count, which Enumerable.Range rejects.
        /// </summary>
        protected virtual List<int> GetWildIndexes(int lineIndex, int lineCount)
        {
            return Enumerable.Range(lineIndex, lineCount - lineIndex).ToList();
        }

        /// <summary>
        /// A win is shown only when the list is non-empty; viewReels is unused here but passed so
        /// subclasses can check the grid.
        /// </summary>
        protected virtual bool CheckWinLinesEnabled(List<Line> winLines, List<List<int>> viewReels)
        {
            return winLines.Count > 0;
        }

        /// <summary>
        /// Starts wilds, plays the win sound, runs the line animation, then stops wilds and the win
        /// sound, with each step in sequence.
        /// </summary>
        protected virtual List<AbstractIntervalAction> MakeSequenceActions(
                List<List<int>> viewReels,
                List<AbstractIntervalAction> startWilds,
                List<AbstractIntervalAction> stopWilds,
                AnimationLinesData data,
                ISpinConfig config,
                IReelSoundModel sounds,
                int blinkIterations)
		{
            List<AbstractIntervalAction> animations = new List<AbstractIntervalAction>();
            animations.Add(new ParallelAction(startWilds));
            animations.Add(ActionPlans.Sounds.Play(sounds.GetWinSound()));
			animations.Add(ActionPlans.Line.StartLineAnimations(engine, lineRenderer, data, animationName, config.BlinkDuration, blinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator));
			animations.Add(new ParallelAction(stopWilds));
			animations.Add(ActionPlans.Sounds.Stop(sounds.GetWinSound()));
			return animations;
		}

        /// <summary>
        /// Stops the spin sound first, then runs the line animation and the line sound in parallel,
        /// with wild start and stop around them.
        /// </summary>
        protected virtual List<AbstractIntervalAction> MakeCustomSequenceActions(
            List<List<int>> viewReels,
            List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds,
            AnimationLinesData data,
            ISpinConfig config,
            IReelSoundModel sounds,
            int blinkIterations)
        {
            List<AbstractIntervalAction> animations = new List<AbstractIntervalAction>();
            animations.Add(ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));
            animations.Add(new ParallelAction(startWilds));
            animations.Add(new ParallelAction(ActionPlans.Line.StartLineAnimations(engine, lineRenderer, data, animationName, config.BlinkDuration, blinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator),
                                              ActionPlans.Sounds.StartLineSound(engine, data, animationName, config.BlinkDuration, blinkIterations, sounds, WildIcons, WildEnumerator, viewReels, wildActivator)));
            animations.Add(new ParallelAction(stopWilds));
            return animations;
        }

        protected virtual List<AbstractIntervalAction> MakeRegularLineSequenceActions(
            List<List<int>> viewReels,
            List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds,
            AnimationLinesData data,
            ISpinConfig config,
            IReelSoundModel sounds,
            int blinkIterations)
        {
            List<AbstractIntervalAction> animations = new List<AbstractIntervalAction>();
            animations.Add(new ParallelAction(startWilds));
            // The line animation is wrapped in a RepeatAction and is given config.BlinkIterations,
            // while the line sound receives the blinkIterations parameter.
            animations.Add(new ParallelAction(new RepeatAction(ActionPlans.Line.StartLineAnimations(engine, lineRenderer, data, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator)),
                                              ActionPlans.Sounds.StartLineSound(engine, data, animationName, config.BlinkDuration, blinkIterations, sounds, WildIcons, WildEnumerator, viewReels, wildActivator)));
            animations.Add(new ParallelAction(stopWilds));
            return animations;
        }
    }
}
