/*
 * Raises static start and finish events that every sender shares; when nothing has subscribed,
 * Call skips them.
 */
using System;
using UnityEngine;

/// <summary>
/// API送信の基底クラス。送信の開始と終了を通知する
/// </summary>
public abstract class ApiSenderBase : MonoBehaviour
{
	public static event Action onStartRequest;
	public static event Action onFinishRequest;

	protected static void NotifyStartRequest()
	{
		onStartRequest.Call();
	}

	protected static void NotifyFinishRequest()
	{
		onFinishRequest.Call();
	}
}
