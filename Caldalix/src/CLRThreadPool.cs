/*
 * Shares one ICorThreadPool, cast from a statically created CorRuntimeHost.
 */
using Caldalix;

public class CLRThreadPool
{
	private static ICorThreadPool thePool = (ICorThreadPool)(object)new CorRuntimeHost();
	
	public static ICorThreadPool Controller
	{
		get {return thePool; }
	}
}
