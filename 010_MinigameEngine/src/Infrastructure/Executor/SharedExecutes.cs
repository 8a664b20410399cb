using System;
using System.Collections.Generic;
using System.Linq;
using MinigameEngine.Infrastructure.Executor.OnceExecute;

namespace MinigameEngine.Infrastructure.Executor
{
    /// <summary>
    /// Keeps sound executors alive beyond the execute that made them. A shared area names the
    /// rounds that share the sound, joined with '|' ("Bonus|Wheel"); loading a round outside the
    /// area disposes the executor. Executors without an area are never kept here.
    /// </summary>
    public class SharedExecutes : IDisposable
    {
        private const char AreaSeparator = '|';

        private static readonly SharedExecutes SharedInstance = new SharedExecutes();

        private readonly Dictionary<Tuple<string, string>, IOnceExecute> _executes = new Dictionary<Tuple<string, string>, IOnceExecute>();

        public static SharedExecutes Instance
        {
            get { return SharedInstance; }
        }

        /// <summary>
        /// The executor kept for the area and sound, or null. It stays kept, so every round of the
        /// area gets the same one.
        /// </summary>
        public IOnceExecute Pop(string sharedArea, string soundName)
        {
            IOnceExecute execute;
            if (sharedArea == null || !_executes.TryGetValue(Tuple.Create(sharedArea, soundName), out execute))
            {
                return null;
            }
            return execute;
        }

        public void Push(string sharedArea, string soundName, IOnceExecute execute)
        {
            if (sharedArea != null)
            {
                _executes[Tuple.Create(sharedArea, soundName)] = execute;
            }
        }

        /// <summary>
        /// Disposes and drops the executors whose area does not name the round.
        /// </summary>
        public void ClearUnused(string roundName)
        {
            var unused = _executes.Where(x => !x.Key.Item1.Split(AreaSeparator).Contains(roundName)).ToList();
            foreach (var pair in unused)
            {
                pair.Value.Dispose();
                _executes.Remove(pair.Key);
            }
        }

        public void Dispose()
        {
            foreach (var execute in _executes.Values)
            {
                execute.Dispose();
            }
            _executes.Clear();
        }
    }
}
