/*
 * Carries an API error as a DataObject that holds an int code and a message under the keys code
 * and message. An error can be built from server data, from a code and text, from UnknownError
 * with code 9000000, or from FromWwwError, which parses a transport error string.
 */
using System;

public class ApiError : DataObject
{
	private const string KeyCode = "code";
	private const string KeyMessage = "message";

	#region Constructor

	public ApiError(int code, string message)
	{
		this.code = code;
		this.message = message;
	}

	public ApiError()
	{
	}

	public ApiError(DataObject dataObject) : base(dataObject)
	{
	}

	#endregion Constructor

	#region Accessors

	public int code
	{
		get { return GetInt(KeyCode); }
		set { SetInt(KeyCode, value); }
	}

	public string message
	{
		get { return GetString(KeyMessage); }
		set { SetString(KeyMessage, value); }
	}

	#endregion Accessors

	#region Related Enums

	public enum Code
	{
		NoError = 0,
		UnknownError = 9000000,
	}

	#endregion Related Enums

	#region Unknown Error

	public static ApiError UnknownError(string message)
	{
		return new ApiError((int)Code.UnknownError, message);
	}

	#endregion Unknown Error

	#region Util Methods

	public static ApiError FromWwwError(string wwwErrorStr)
	{
		// The first three characters become the code and the trimmed rest becomes the message, so
		// "404 Not Found" gives 404 and "Not Found". A string shorter than three characters, a
		// non-numeric prefix or a null input throws inside the try, and the catch yields code 999
		// with the whole string as the message.
		int code;
		string message;
		try {
			string codeStr = wwwErrorStr.Substring(0, 3);
			code = Convert.ToInt32(codeStr);
			message = wwwErrorStr.Substring(3).Trim();
		} catch {
			code = 999;
			message = wwwErrorStr;
		}
		return new ApiError(code, message);
	}

	#endregion Util Methods
}
