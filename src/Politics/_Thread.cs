using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Threading;

namespace Politics
{
	/// <summary>
	/// Runs work on one background thread, in the order given; a done callback runs afterwards on
	/// the main thread through a coroutine.
	/// </summary>
	public static class _Thread
	{
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

		static _Thread()
		{
			new Thread(() =>
			{
				foreach (Action work in queue.GetConsumingEnumerable())
				{
					try { work(); }
					catch (Exception e) { Log.WARNING("THREAD | " + e.Message); }
				}
			}) { IsBackground = true }.Start();
		}

		internal static void Run(Action work)
		{
			queue.Add(work);
		}

		internal static void Run(Action work, Action done)
		{
			var finished = new ManualResetEventSlim();
			queue.Add(() => { try { work(); } finally { finished.Set(); } });
			Main.Mono.StartCoroutine(Done(finished, done));
		}

		static IEnumerator Done(ManualResetEventSlim finished, Action done)
		{
			while (!finished.IsSet)
			{
				yield return null;
			}
			done();
		}
	}
}
