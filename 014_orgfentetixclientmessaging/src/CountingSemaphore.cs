using System.Threading;

namespace org.fentetix.client.messaging
{
	public class CountingSemaphore
	{
		private int myCounter;

		public CountingSemaphore(): this(1)
		{
		}

		/// <summary>
		/// This implements a CountingSemaphore using Monitor, so it is cross language.
		/// </summary>
		public CountingSemaphore(int initCount)
		{
			myCounter = initCount;
		}

		/// <summary>
		/// If counter is not more than zero then pause, 
		///    otherwise, decrease counter and continue.
		/// </summary>
		public void Wait() 
		{
			lock (this) // enter synchronized code
			{
				while (!(myCounter > 0))
					Monitor.Wait(this);
				myCounter--;
			} // exit synchronized code
		}

		/// <summary>
		/// Increase counter and notify a waiting thread.
		/// </summary>
		public void Signal()
		{
			lock (this) // enter synchronized code
			{
				myCounter++;
				Monitor.Pulse(this);
			} // exit synchronized code
		}
	}
}
