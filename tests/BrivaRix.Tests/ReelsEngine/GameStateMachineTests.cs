using System.Collections.Generic;
using System.Threading.Tasks;
using BrivaRix.Tests.Evtero.Core;
using ReelsEngine.BaseGame.GameStateMachine;
using ReelsEngine.BaseGame.ReelNetAPI;
using Xunit;

namespace BrivaRix.Tests.ReelsEngine
{
    public class GameStateMachineTests
    {
        sealed class Server : ISpinRequestor<SpinResponse>
        {
            public readonly Queue<SpinResponse> Responses = new Queue<SpinResponse>();

            public Task<SpinResponse> DoRequest() => Task.FromResult(Responses.Dequeue());
        }

        static SpinResponse Plain() => new SpinResponse { FreeSpins = new FreeSpin() };

        /// <summary>One state at a time, each response choosing the next.</summary>
        [Fact]
        public void TheStartResponseLeadsToIdleAndASpinsResponseThroughTheRequestToTheStop()
        {
            var server = new Server();
            var machine = new GameStateMachine<SpinResponse>(null, new FrameClock().Pulse, server);

            machine.DoStart(Plain());
            Assert.True(machine.ActiveStateIs("Idle"));

            server.Responses.Enqueue(Plain());
            machine.DoSpin();
            Assert.True(machine.ActiveStateIs("Stop"));
            Assert.Same(machine.Stop, machine.GetActiveState());
        }
    }
}
