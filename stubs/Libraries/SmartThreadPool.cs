// Stand-in for SmartThreadPool (Amib.Threading): a small pool of .NET background threads that runs the
// queued work items in order. The game loads sounds and images on it (FISoundSoundEffect, DHImage).
using System.Collections.Generic;
using System.Threading;
using Android.Util;

namespace Amib.Threading
{
	public delegate void Action();

	public enum WorkItemPriority
	{
		Normal,
	}

	public class SmartThreadPool
	{
		private readonly int idleTimeout;
		private readonly int maxWorkerThreads;
		private readonly int minWorkerThreads;
		private readonly Queue<Action> work = new Queue<Action>();
		private int workers;
		private int idleWorkers;

		// idleTimeout in milliseconds: a worker above the minimum ends after waiting that long for work.
		public SmartThreadPool(int idleTimeout, int maxWorkerThreads, int minWorkerThreads)
		{
			this.idleTimeout = idleTimeout;
			this.maxWorkerThreads = maxWorkerThreads;
			this.minWorkerThreads = minWorkerThreads;
		}

		public void QueueWorkItem(Action action, WorkItemPriority priority)
		{
			lock (work)
			{
				work.Enqueue(action);
				if (idleWorkers > 0 || workers >= maxWorkerThreads)
				{
					Monitor.Pulse(work);
					return;
				}
				workers++;
			}
			new Thread(Work) { IsBackground = true, Name = "SmartThreadPool" }.Start();
		}

		private void Work()
		{
			while (true)
			{
				Action action;
				lock (work)
				{
					while (work.Count == 0)
					{
						idleWorkers++;
						bool pulsed = Monitor.Wait(work, idleTimeout);
						idleWorkers--;
						if (!pulsed && work.Count == 0 && workers > minWorkerThreads)
						{
							workers--;
							return;
						}
					}
					action = work.Dequeue();
				}
				try
				{
					action();
				}
				catch (System.Exception e)
				{
					Log.Debug("SmartThreadPool", "work item failed: " + e);
				}
			}
		}
	}
}
