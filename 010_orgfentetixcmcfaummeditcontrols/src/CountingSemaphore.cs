using System.Threading;

namespace org.fentetix.cmcf.aum.medit.controls
{
/// <summary>
/// A traditional counting semaphore class based on the synchronization
/// primative "Monitor".  Includes the standard semaphore wait and signal calls.
/// </summary>

public class CountingSemaphore
{
	private int myCounter;

	public CountingSemaphore():this(1){}

	public CountingSemaphore(int initCount)
	{
		myCounter = initCount;
	}

    /// <summary>
    /// Standard sempahore operation that waits for an item and then uses it up.
    /// </summary>
	public void Wait()
	{
		lock(this)
		{
		while(myCounter <= 0)
			Monitor.Wait(this);

		myCounter--;
		}
	}


    /// <summary>
    /// Standard semaphore operation that adds an item for whomever is waiting to grab.
    /// </summary>
	public void Signal()
	{
		lock(this)
		{
		myCounter++;
		Monitor.Pulse(this);
		}		
	}
}

}
