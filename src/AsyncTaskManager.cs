/*
 * Runs actions on background threads. For each call it creates a child GameObject with an
 * AsyncTask component, stores it under an increasing id and starts it. When the task reports it
 * has finished, the manager destroys that GameObject and removes the entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class AsyncTaskManager : MonoBehaviour {

	private int taskIdCounter = 0;
	private Dictionary<int, AsyncTask> taskContainer = new Dictionary<int, AsyncTask> ();

	public static AsyncTaskManager instance
	{
		get {
			return SingletonComponentContainer.GetInstance<AsyncTaskManager> ();
		}
	}

	public void Execute(System.Action task, System.Action onComplete)
	{
		AsyncTask asyncTask = CreateTask (task, onComplete);
		asyncTask.Run (OnTaskComplete);
	}

	AsyncTask CreateTask(System.Action task, System.Action onComplete)
	{
		// The name uses the counter before it is incremented, matching the task's id. For example,
		// the third task created is named AsyncTask_2.
		GameObject taskObj = new GameObject (typeof(AsyncTask).Name + "_" + taskIdCounter);
		taskObj.transform.parent = transform;
		AsyncTask asyncTask = taskObj.AddComponent<AsyncTask> ();
		asyncTask.Init (taskIdCounter, task, onComplete);

		AddTask (asyncTask);

		taskIdCounter++;


		return asyncTask;
	}

	void AddTask(AsyncTask asyncTask)
	{
		taskContainer [asyncTask.taskId] = asyncTask;
	}

	void DeleteTask(AsyncTask asyncTask)
	{
		// This runs after the task's own onComplete, so the caller's callback finishes before the
		// object holding the task is destroyed.
		Destroy (taskContainer [asyncTask.taskId].gameObject);
		taskContainer.Remove (asyncTask.taskId);
	}

	void OnTaskComplete(AsyncTask asyncTask)
	{
		DeleteTask (asyncTask);
	}
}
