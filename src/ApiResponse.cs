/*
 * Wraps a server reply as a DataObject keyed by api_name, result, version, error and datetime, and
 * keeps the HTTP response headers beside it in a plain field. The three-argument constructor
 * either turns a transport error string into an ApiError or loads the body JSON. isSuccess then
 * depends only on whether an error entry exists.
 */
using System.Collections.Generic;
using System;

public class ApiResponse : DataObject
{
	private const string KeyApiName = "api_name";
	private const string KeyResult = "result";
	private const string KeyVersion = "version";
	private const string KeyError = "error";
	private const string KeyHeaders = "headers";
	private const string KeyDateTime = "datetime";
	private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

	public Dictionary<string, string> headers = new Dictionary<string, string>();

	#region Constructor

	public ApiResponse(string error, string text, Dictionary<string, string> headers)
	{
		// Headers are stored as passed, even when error is set. A null or empty body is replaced
		// by "{}", so an empty reply loads as an empty object.
		this.headers = headers;
		if (error != null) {
			ApiError apiError = ApiError.FromWwwError(error);
			this.error = apiError;
		} else {
			if (text == null || text.Length == 0) {
				text = "{}";
			}
			SetData(text);
		}
	}

	public ApiResponse()
	{
	}

	public ApiResponse(string json) : base(json)
	{}

	#endregion Constructor

	#region Accessors

	public string apiName
	{
		get { return GetString(KeyApiName); }
		set { SetString(KeyApiName, value); }
	}

	public ApiResult result
	{
		get { return GetDataObject<ApiResult>(KeyResult); }
		set { SetDataObject(KeyResult, value); }
	}

	public VersionData version
	{
		get { return GetDataObject<VersionData>(KeyVersion); }
		set { SetDataObject(KeyVersion, value); }
	}

	public ApiError error
	{
		get { return GetDataObject<ApiError>(KeyError); }
		set { SetDataObject(KeyError, value); }
	}

	public DateTime datetime
	{
		get { return GetDateTime(KeyDateTime); }
		set { SetDateTime(KeyDateTime, value); }
	}

	#endregion Accessors

	#region Dynamic Properties

	/// <summary>
	/// The check is on the key alone, so an error entry of any content counts as failure.
	/// </summary>
	public bool isSuccess { get { return !data.ContainsKey(KeyError); } }

	#endregion Dynamic Properties
}
