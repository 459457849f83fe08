// Stand-in for the CLR hosting COM types of mscoree.dll (the runtime host and its ICorThreadPool),
// which can't be had under Mono: the thread pool calls are answered by System.Threading.ThreadPool.
using System.Threading;

public interface ICorThreadPool
{
	void GetMaxThreads(out uint maxWorkerThreads, out uint maxIOThreads);
	void GetAvailableThreads(out uint availableWorkerThreads, out uint availableIOThreads);
	void SetMaxThreads(uint maxWorkerThreads, uint maxIOThreads);
}

public class CorRuntimeHost : ICorThreadPool
{
	public void GetMaxThreads(out uint maxWorkerThreads, out uint maxIOThreads)
	{
		int worker, io;
		ThreadPool.GetMaxThreads(out worker, out io);
		maxWorkerThreads = (uint)worker;
		maxIOThreads = (uint)io;
	}

	public void GetAvailableThreads(out uint availableWorkerThreads, out uint availableIOThreads)
	{
		int worker, io;
		ThreadPool.GetAvailableThreads(out worker, out io);
		availableWorkerThreads = (uint)worker;
		availableIOThreads = (uint)io;
	}

	public void SetMaxThreads(uint maxWorkerThreads, uint maxIOThreads)
	{
		ThreadPool.SetMaxThreads((int)maxWorkerThreads, (int)maxIOThreads);
	}
}
