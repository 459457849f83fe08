/*
 * Reads and sets the process thread pool's worker and I/O thread limits through a controller
 * object, and can print the current maxima and free counts to the console.
 */
using System;
using System.Threading;


namespace Caldalix.Threading
{
    public class ThreadPoolControl
    {
        private static ICorThreadPool clrThreadPool = CLRThreadPool.Controller;

        private static void ShowThreadPoolStats(string msg)
        {
            uint maxThreads, availThreads, maxPorts, availPorts;
            clrThreadPool.GetMaxThreads(out maxThreads, out maxPorts);
            clrThreadPool.GetAvailableThreads(out availThreads, out availPorts);

            Console.WriteLine("Thread pool statistics: {0}", msg);
            Console.WriteLine("  Max worker threads = {0}, available = {1}", maxThreads, availThreads);
            Console.WriteLine("  Max I/O threads = {0}, available = {1}", maxPorts, availPorts);
        }

        public static void AdjustThreadPool(uint tMaxWorkerThreads, uint tMaxIOThreads)
        {
            // Number of worker threads available in the thread pool for managing asynchronous tasks.
            // Number of I/O threads available in the thread pool.

            uint maxWorkerThreads;
            uint maxIOThreads;
            // The current maxima are read first so that a zero argument keeps that limit
            // unchanged; because the parameters are unsigned, zero is the only value the tests
            // below can match.
            clrThreadPool.GetMaxThreads(out maxWorkerThreads, out maxIOThreads); // get default vals
            if (tMaxWorkerThreads <= 0)
                tMaxWorkerThreads = maxWorkerThreads;
            if (tMaxIOThreads <= 0)
                tMaxIOThreads = maxIOThreads;

            // Example: AdjustThreadPool(0, 50) keeps the existing worker maximum and sets the I/O
            // maximum to 50.
            clrThreadPool.SetMaxThreads(tMaxWorkerThreads, tMaxIOThreads);
        }

        private static void TestPool()
        {
            WaitCallback cb = new WaitCallback(ThreadProc);

            // Each of the 100 queued items sleeps forever, so each one holds a pool worker thread
            // for the life of the process.
            for (int i = 0; i < 100; i++)
            {
                ThreadPool.QueueUserWorkItem(cb, null);
            }


        }

        static private void ThreadProc(object state)
        {
            Thread.Sleep(Timeout.Infinite);
        }
    }

}
