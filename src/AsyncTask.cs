using UnityEngine;
using System.Collections;
using System.Threading;
using System;

public class AsyncTask : MonoBehaviour {

	public bool isRunning { get; private set;}
	public int taskId { get; private set; }
	public System.Action task { get; private set; }
	public System.Action onComplete { get; private set; }

	public static void Execute(System.Action task, System.Action onComplete = null)
	{
		AsyncTaskManager.instance.Execute (task, onComplete);
	}

	public void Init(int taskId, System.Action task, System.Action onComplete)
	{
		isRunning = false;
		this.taskId = taskId;
		this.task = task;
		this.onComplete = onComplete;
	}

	/// <summary>
	/// The task runs on a new thread, and its thread clears isRunning, even when the task throws;
	/// the coroutine polls that flag on the main thread.
	/// </summary>
	public void Run (System.Action<AsyncTask> onTaskFinished)
	{
		isRunning = true;

		ThreadStart threadStart = () => {
			try {
				task.Call();
			} finally {
				isRunning = false;
			}
		};

		var thread = new Thread(threadStart);

		thread.Start ();

		StartCoroutine (WaitTaskComplete (onTaskFinished));
	}

	IEnumerator WaitTaskComplete(System.Action<AsyncTask> onTaskFinished)
	{
		// Checked at the end of each frame, so completion is seen at least one frame after the
		// thread finishes.
		while (isRunning) {
			yield return new WaitForEndOfFrame();
		}

		// onComplete runs on the main thread, not on the worker thread.
		onComplete.Call ();
		// Waits one more frame before the manager destroys this object.
		yield return new WaitForEndOfFrame ();

		onTaskFinished.Call(this);
	}
}
