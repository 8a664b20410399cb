/*
 * Runs named execution lists read from XML. Each name maps to a sequence of steps, and each step
 * holds containers that Execute turns into IOnceExecute objects for the current scene and message.
 * ExecuteComplex starts every executor of a step together. It moves to the next step when that
 * step's first executor raises Done, and raises OnExecuteEnded with the list name once no steps
 * remain. Every list built is kept so CleanUp can dispose its executors later, and Dispose forces
 * this for all of them. When a template holder is given, its lists replace the round's own
 * wherever a round entry names a template id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MinigameEngine.Core;
using MinigameEngine.Infrastructure.Executor.Container;
using MinigameEngine.Infrastructure.Executor.OnceExecute;
using MinigameEngine.Infrastructure.Interface;
using MinigameEngine.Infrastructure.Messaging;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor
{
    public class MiniGameExecute : IDisposable
    {
        /// <summary>
        /// Maps a list name to its steps; each inner list holds the containers of one step, and all
        /// executors built from them start together.
        /// </summary>
        private readonly Dictionary<string, List<List<IExecuteContainer>>> data;
        /// <summary>
        /// Holds one entry per successful Execute call, with the executors built for it, so CleanUp
        /// and Dispose can reach them.
        /// </summary>
        private readonly List<List<List<IOnceExecute>>> executionCollection;
        private IResourceManager _resourceManager;

        public MiniGameExecute(XElement executeConfiguration)
        {
            executionCollection = new List<List<List<IOnceExecute>>>();
            // ExecuteParser yields name to (template id, steps); with no template holder the id is
            // dropped.
            data = ExecuteParser.Load(executeConfiguration).ToDictionary(kv => kv.Key, kv => kv.Value.Item2);
        }

        public MiniGameExecute(XElement executeConfiguration, TemplateHolder templateHolder, IResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
            executionCollection = new List<List<List<IOnceExecute>>>();
            Dictionary<string, Tuple<string, List<List<IExecuteContainer>>>> roundData = ExecuteParser.Load(executeConfiguration);
            IDictionary<string, Tuple<string, List<List<IExecuteContainer>>>> templateData = templateHolder.TemplateExecute;
            data = MergeData(roundData, templateData);
        }

        /// <summary>
        /// Uses the document root, so the stream must hold a whole XML document; no template holder
        /// or resource manager is set.
        /// </summary>
        public MiniGameExecute(System.IO.Stream stream) : this(XDocument.Load(stream).Root) { }

        /// <summary>
        /// Read by the sound executors at start: when false they play nothing and report Done at
        /// once if initial.
        /// </summary>
        public static bool IsSoundEnabled { get; set; }

        /// <summary>
        /// Clears only non-shared data.
        /// </summary>
        public void CleanUp(bool force = false)
        {
            foreach (
                List<List<IOnceExecute>> execute in
                    from execution in executionCollection
                    where execution != null
                    where execution.Any()
                    select execution)
            {
                foreach (List<IOnceExecute> onceExecutes in execute)
                {
                    foreach (IOnceExecute onceExecute in onceExecutes)
                    {
                        // Executors with a SharedArea survive a normal CleanUp and are disposed
                        // only when force is true.
                        if (onceExecute.SharedArea == null || force)
                        {
                            onceExecute.Dispose();
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            // Disposes shared executors too, then clears the lists, so later Execute calls find no
            // names and return false.
            CleanUp(true);
            data.Clear();
            executionCollection.Clear();
        }
        
        /// <summary>
        /// Execute delegate
        /// </summary>
        /// <param name="scene">Current game scene object</param>
        /// <param name="methodName">Name of execution list</param>
        /// <param name="message">Round message</param>
        /// <returns>A value indicating whether the execute list has been found</returns>
        public bool Execute(SceneObject scene, string methodName, IRoundMessage message)
        {
            // An unknown name returns false without raising OnExecuteEnded.
            if (!data.ContainsKey(methodName))
            {
                return false;
            }

            // Each step's containers are flattened into one executor list, and steps that produced
            // none are dropped; ExecuteComplex relies on this because it takes First() of every
            // step.
            List<List<IExecuteContainer>> source = data[methodName];
            // container => OnceExecute.
            List<List<IOnceExecute>> onceExecute =
                (from executeContainers in source
                    select executeContainers.SelectMany(executeContainer => executeContainer.GetExecutor(scene, message, _resourceManager)).ToList()
                        into executes
                    where executes.Any()
                    select executes).ToList();
            executionCollection.Add(onceExecute);

            // If every step was dropped, OnExecuteEnded fires before Execute returns.
            ExecuteComplex(onceExecute, methodName);
            return true;
        }

        /// <summary>
        /// Fired when an execution list ended
        /// </summary>
        public event EventHandler<ExecuteArgs> OnExecuteEnded;

        private static void ExecuteParallel(IEnumerable<IOnceExecute> states)
        {
            foreach (IOnceExecute onceExecute in states)
            {
                onceExecute.Start();
            }
        }

        /// <summary>
        /// Recursive: each call starts the first remaining step and hooks that step's first
        /// executor so its Done calls again with Skip(1). For example, three steps end after three
        /// Done events plus a final call on the empty rest, which raises the end event with the
        /// list name.
        /// </summary>
        private void ExecuteComplex(IEnumerable<IEnumerable<IOnceExecute>> sequenceStates, object argument)
        {
            if (!sequenceStates.Any())
            {
                InvokeEndEvent(argument);
                return;
            }

            IEnumerable<IOnceExecute> current = sequenceStates.First();
            IOnceExecute firstOutput = current.First();
            bool started = false;
            // These flags handle executors that raise Done inside Start, such as initial property
            // or simple-action executors. The advance is held until every executor of this step
            // has been started, so the next step never begins before its siblings.
            bool donePending = false;
            firstOutput.Done += delegate
            {
                if (!started)
                {
                    donePending = true;
                    return;
                }
                ExecuteComplex(sequenceStates.Skip(1), argument);
            };
            ExecuteParallel(current);
            started = true;
            if (donePending)
            {
                ExecuteComplex(sequenceStates.Skip(1), argument);
            }
        }

        private void InvokeEndEvent(object argument)
        {
            if (OnExecuteEnded != null)
                OnExecuteEnded(this, new ExecuteArgs(argument));
        }

        /// <summary>
        /// Takes round and template data, merges them and returns data.
        /// </summary>
        private Dictionary<string, List<List<IExecuteContainer>>> MergeData(IDictionary<string, Tuple<string, List<List<IExecuteContainer>>>> roundData, IDictionary<string, Tuple<string, List<List<IExecuteContainer>>>> templateData)
        {
            // With no templates, the round data is used unchanged, minus the template ids.
            if (templateData == null)
            {
                return roundData.ToDictionary(kv => kv.Key, kv => kv.Value.Item2);
            }

            var result = new Dictionary<string, List<List<IExecuteContainer>>>();
            foreach (var pair in roundData)
            {
                var id = pair.Value.Item1;
                Tuple<string, List<List<IExecuteContainer>>> templatePair;
                // A round entry whose id names a template takes that template's steps instead of
                // its own; an empty id or an unknown template keeps its own steps.
                if (!string.IsNullOrEmpty(id) && templateData.TryGetValue(id, out templatePair))
                {
                    result.Add(pair.Key, templatePair.Item2);
                }
                else
                {
                    result.Add(pair.Key, pair.Value.Item2);
                }
            }

            // Template lists whose names the round does not use are added too; for example, round
            // {Start: (tplA, X)} with template {tplA: Y} gives {Start: Y, tplA: Y}.
            foreach (var pair in templateData.Where(c => !result.ContainsKey(c.Key)))
            {
                result.Add(pair.Key, pair.Value.Item2);
            }

            return result;
        }
    }
}
