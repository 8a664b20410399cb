using System.Collections.Generic;
using Slots.Common;
using Slots.Common.Events;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common
{
    public class EventAggregatorTests
    {
        class PauseAndResumeListener : IListener<GamePausedEvent>, IListener<GameResumedEvent>
        {
            public readonly List<object> Received = new List<object>();
            void IListener<GamePausedEvent>.Handle(GamePausedEvent message) { Received.Add(message); }
            void IListener<GameResumedEvent>.Handle(GameResumedEvent message) { Received.Add(message); }
        }

        class ProgressListener : IListener<MachineDownloadProgressEvent>
        {
            public readonly List<MachineDownloadProgressEvent> Received = new List<MachineDownloadProgressEvent>();
            public void Handle(MachineDownloadProgressEvent message) { Received.Add(message); }
        }

        /// <summary>
        /// A listener added once hears each message type it listens to and no other; once removed
        /// it hears nothing, while the others still do.
        /// </summary>
        [Fact]
        public void EachListenerGetsTheMessagesOfItsTypesUntilRemoved()
        {
            var aggregator = new EventAggregator();
            var lifecycle = new PauseAndResumeListener();
            var download = new ProgressListener();
            aggregator.AddListener(lifecycle);
            aggregator.AddListener(download);

            var paused = new GamePausedEvent();
            aggregator.SendMessage(paused);
            aggregator.SendMessage<GameResumedEvent>();
            var progress = new MachineDownloadProgressEvent(7, 0.5);
            aggregator.SendMessage(progress);

            Assert.Equal(2, lifecycle.Received.Count);
            Assert.Same(paused, lifecycle.Received[0]);
            Assert.IsType<GameResumedEvent>(lifecycle.Received[1]);
            Assert.Equal(new[] { progress }, download.Received);

            aggregator.RemoveListener(lifecycle);
            aggregator.SendMessage(new GamePausedEvent());
            aggregator.SendMessage(new MachineDownloadProgressEvent(7, 1));

            Assert.Equal(2, lifecycle.Received.Count);
            Assert.Equal(2, download.Received.Count);
        }
    }
}
