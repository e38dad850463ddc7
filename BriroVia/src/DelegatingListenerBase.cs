/*
 * Wraps a TaskCompletionSource in a Java object so a listener's outcome can be awaited as a Task
 * that the given token can cancel.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Com.Revenuecat.Purchases;
using Com.Revenuecat.Purchases.Interfaces;

namespace BriroVia
{
	public abstract class DelegatingListenerBase<TResult> : Java.Lang.Object
	{

#pragma warning disable CS0618 // Type or member is obsolete
		readonly TaskCompletionSource<TResult> _taskCompletionSource;
#pragma warning restore CS0618 // Type or member is obsolete

		public DelegatingListenerBase(CancellationToken cancellationToken)
		{
#pragma warning disable CS0618 // Type or member is obsolete
			_taskCompletionSource = new TaskCompletionSource<TResult>();
#pragma warning restore CS0618 // Type or member is obsolete

			// TrySetCanceled does not throw if the task has already finished, so a late
			// cancellation is harmless; an already-cancelled token runs this callback at once.
			cancellationToken.Register(() =>
			{
				_taskCompletionSource.TrySetCanceled();
			});
		}

		public Task<TResult> Task
		{
			get
			{
				return _taskCompletionSource.Task;
			}
		}
	}
}
