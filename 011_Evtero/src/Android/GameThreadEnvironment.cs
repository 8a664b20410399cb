using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

using Evtero.Graphics;

namespace Evtero.Android {
	/// <summary>
	/// The game thread: the GL thread of the view, from the moment its adapter is ready. Work
	/// posted to it from any thread runs there at the start of the next frame, in posting order;
	/// Send waits for it, or runs it at once on the game thread itself. It is the thread's
	/// SynchronizationContext, so awaits on the game thread come back to it.
	/// </summary>
	internal sealed class GameThreadEnvironment : SynchronizationContext, IThreadEnvironment {
		readonly ConcurrentQueue<Action> posted=new ConcurrentQueue<Action>();
		int threadId;
		
		public GameThreadEnvironment(IGraphicsAdapter adapter) {
			adapter.AdapterReady+=OnAdapterReady;
			adapter.BeginFrame+=RunPosted;
		}
		
		public SynchronizationContext SynchronizationContext {
			get { return this; }
		}
		
		public int ManagedThreadID {
			get { return threadId; }
		}
		
		public override void Post(SendOrPostCallback d, object state) {
			posted.Enqueue(() => d(state));
		}
		
		public override void Send(SendOrPostCallback d, object state) {
			if(Thread.CurrentThread.ManagedThreadId==threadId) {
				d(state);
				return;
			}
			Exception error=null;
			using(var done=new ManualResetEventSlim()) {
				posted.Enqueue(() => {
					try { d(state); }
					catch(Exception e) { error=e; }
					finally { done.Set(); }
				});
				done.Wait();
			}
			if(error!=null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}
		
		public override SynchronizationContext CreateCopy() {
			return this;
		}
		
		void OnAdapterReady() {
			threadId=Thread.CurrentThread.ManagedThreadId;
			SetSynchronizationContext(this);
		}
		
		/// <summary>
		/// Work that this work posts waits for the next frame.
		/// </summary>
		void RunPosted() {
			Action work;
			for(int count=posted.Count; count>0 && posted.TryDequeue(out work); count--)
				work();
		}
	}
}
