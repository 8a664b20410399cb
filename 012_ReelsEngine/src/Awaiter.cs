/*
 * Makes one awaitable out of a reference count. Each pending operation calls AddRef and then
 * Release when it finishes; the first Release that brings the count back to zero completes the
 * task with true, which resumes whoever awaited this object. Awaiter<T> adds a settable Result.
 */
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace ReelsEngine
{

    public class Awaiter
    {
        public Awaiter ()
        {
            tcs = new TaskCompletionSource<bool> ();
        }

        public TaskAwaiter<bool> GetAwaiter()
        {
            return tcs.Task.GetAwaiter ();
        }

        public void AddRef()
        {
            this.counter++;
        }

        public void Release()
        {
            // Zero must be reached only once, because calling SetResult on an already completed
            // source throws.
            this.counter--;
            // Check if all animations have finished
            if (this.counter == 0)
            {
                // Notify Awaiter that all animations have finished
                this.tcs.SetResult (true);
            }
        }

        private int counter;

        private TaskCompletionSource<bool> tcs;
    }

	public class Awaiter<T> : Awaiter
	{
        public T Result { get; set; }

        public Awaiter(T defaultResult)
            :base()
		{
            Result = defaultResult;
		}

        public Awaiter()
        {
        }
	}
}
