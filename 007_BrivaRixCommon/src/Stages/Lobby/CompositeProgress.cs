/*
 * Merges several child progress reporters into one, forwarding the average of each child's latest
 * value to the wrapped reporter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivaRix.Common.Stages.Lobby
{
    public class CompositeProgress
    {
        private readonly IProgress<float> _progress;
        private int _counter;
        private Dictionary<int, float> _values = new Dictionary<int, float>();

        public CompositeProgress(IProgress<float> progress)
        {
            _progress = progress;
        }

        public IProgress<float> GetChild()
        {
            var idx = _counter++;
            _values[idx] = 0;
            return new Progress<float>(v => Process(v, idx));
        }

        private void Process(float value, int childNumber)
        {
            _values[childNumber] = value;
            // Children that have not reported yet count as 0, so two children at 1.0 and 0 give
            // 0.5.
            var result = _values.Values.Average();
            _progress.Report(result);
        }
    }
}
