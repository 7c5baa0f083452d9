/*
 * Sends one ApiRequest through a new WWW and hands back an ApiResponse. Create makes a fresh
 * GameObject with its own sender, and Send starts a coroutine that raises the shared start event
 * before the request and the finish event after it. GET requests add queryParameter to the url;
 * other requests post the form data along with the combined headers. After the response is logged,
 * a successful one passes its version to ApplicationManager. The callback then runs, and the
 * sender destroys itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ApiRequestを送信してApiResponseを返す。リクエストごとに生成され、終わると破棄される
/// </summary>
public class ApiSender : ApiSenderBase
{
	public static ApiSender Create()
	{
		return new GameObject(typeof(ApiSender).Name).AddComponent<ApiSender>();
	}

	public void Send(ApiRequest request, Action<ApiResponse> onComplete)
	{
		StartCoroutine(SendCo(request, onComplete));
	}

	IEnumerator SendCo(ApiRequest request, Action<ApiResponse> onComplete)
	{
		NotifyStartRequest();

		WWW www;
		if (request.method == ApiRequest.Method.Get) {
			www = new WWW(request.url + request.queryParameter);
		} else {
			WWWForm form = request.wwwForm;
			Dictionary<string, string> headers = form.headers;
			// Request headers are written over the form's headers, so a key present in both takes
			// the request's value.
			request.headers.ForEach(aPair => headers[aPair.Key] = aPair.Value);
			www = new WWW(request.url, form.data, headers);
		}
		yield return www;

		var response = new ApiResponse(www.error, www.text, www.responseHeaders);
		ApiLogUtil.WriteToAPILogFile(request, response);
		if (response.isSuccess) {
			ApplicationManager.instance.SetVersionData(response.version);
		}

		// The finish event fires before onComplete, so listeners see the request as finished
		// before the caller's callback runs.
		NotifyFinishRequest();
		onComplete.Call(response);
		// Each sender serves one request and destroys its own GameObject after the callback, so a
		// sender cannot be reused.
		Destroy(gameObject);
	}
}
