// Stand-in for the Firebase Unity SDK's task extensions (Firebase.Extensions): a continuation that
// runs on the main thread, at the next frame of the engine stand-in's loop.
using System;
using System.Threading.Tasks;

namespace Firebase.Extensions
{
	public static class TaskExtension
	{
		public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
			=> task.ContinueWith(continuation, UnityEngine.EngineLoop.MainThread);

		public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
			=> task.ContinueWith(continuation, UnityEngine.EngineLoop.MainThread);
	}
}
