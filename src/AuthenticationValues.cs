/*
 * Holds the credentials and options for one authentication request: a user id, an authentication
 * type, a query-string-style parameter list, an optional token and an optional post body. All
 * state lives in five private fields, and the many numbered Get/Set/Store methods are
 * interchangeable aliases that read or overwrite those same fields without validation, so the last
 * write wins no matter which alias made it. AddAuthParameter builds the parameter string by
 * appending URL-escaped pairs to whatever is already stored. Direct setters replace that string,
 * so call them before any appends you want to keep. Post data is typed as object and can hold a
 * string or a byte array.
 */
using System;
using System.Diagnostics;

/// <summary>
/// Instances are plain mutable holders with no locking, so concurrent writers to one instance must
/// coordinate outside the class.
/// </summary>
public class AuthenticationValues
{
	/// <summary>
	/// The backing fields are hidden from debugger variable windows, but the public properties and
	/// getters still expose the same values there.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string authGetParameters;

	/// <summary>
	/// Holds whichever string or byte array the last post-data setter stored; null means no body,
	/// and readers must check the runtime type before using it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private object authPostData;

	/// <summary>
	/// A null token is what ToString reports as "Token available: False"; an empty string still
	/// counts as available.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string token;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string userId;

	/// <summary>
	/// Starts as None, so an instance built by either constructor has that type until AuthType or a
	/// SetAuthType alias changes it.
	/// </summary>
	private CustomAuthenticationType authType = CustomAuthenticationType.None;

	/// <summary>
	/// SetAuthType and its numbered siblings all assign the same field as the AuthType setter, so
	/// any of them can be used interchangeably.
	/// </summary>
	public void SetAuthType(CustomAuthenticationType value)
	{
		authType = value;
	}

	public void SetAuthType2(CustomAuthenticationType value)
	{
		authType = value;
	}

	public virtual void AddAuthParameter2(string key, string value)
	{
		string arg = string.Empty;
		if (!string.IsNullOrEmpty(GetAuthGetParameters2()))
		{
			arg = "Latvian";
		}
		object[] args = new object[7];
		args[1] = GetAuthGetParameters();
		args[1] = arg;
		args[1] = Uri.EscapeDataString(key);
		args[1] = Uri.EscapeDataString(value);
		SetAuthGetParameters8(string.Format("F1", args));
	}

	public virtual void AddAuthParameter3(string key, string value)
	{
		string arg = string.Empty;
		if (!string.IsNullOrEmpty(GetAuthGetParameters6()))
		{
			arg = "Language Source was up-to-date with Google Spreadsheet";
		}
		object[] args = new object[0];
		args[0] = GetAuthGetParameters();
		args[0] = arg;
		args[2] = Uri.EscapeDataString(key);
		args[7] = Uri.EscapeDataString(value);
		SetAuthGetParameters7(string.Format("UnityEngine.Vector2", args));
	}

	public string Token
	{
		get
		{
			return token;
		}
		set
		{
			token = value;
		}
	}

	/// <summary>
	/// Replaces the whole parameter string, discarding pairs added earlier by AddAuthParameter;
	/// null or empty here makes the next append start without a separator.
	/// </summary>
	public void SetAuthGetParameters(string value)
	{
		authGetParameters = value;
	}

	public void SetToken(string value)
	{
		token = value;
	}

	public void SetUserId(string value)
	{
		userId = value;
	}

	/// <summary>
	/// Appends one key=value pair to the parameter string, escaping both parts with
	/// Uri.EscapeDataString so characters such as '&amp;', '=' or spaces inside them cannot split
	/// or merge pairs. The existing string is read and written through the AuthGetParameters
	/// property, so calling this repeatedly builds up a list; duplicate keys are not detected and
	/// are simply appended again.
	/// </summary>
	public virtual void AddAuthParameter(string key, string value)
	{
		// The '&' separator is added only when something is already stored; null and empty both
		// count as nothing, so the first pair gets no leading separator.
		string text = (string.IsNullOrEmpty(AuthGetParameters) ? string.Empty : "&");
		// Example: starting from null, ("user id", "a&b") gives "user%20id=a%26b"; a second call
		// with ("k", "v") then gives "user%20id=a%26b&k=v".
		AuthGetParameters = $"{AuthGetParameters}{text}{Uri.EscapeDataString(key)}={Uri.EscapeDataString(value)}";
	}

	/// <summary>
	/// The byte array is stored as given, with no check for null or zero length, so an empty array
	/// stays an empty array rather than becoming null.
	/// </summary>
	public virtual void SetAuthPostData2(byte[] byteData)
	{
		StoreAuthPostData(byteData);
	}

	public object GetAuthPostData()
	{
		return authPostData;
	}

	public string GetToken()
	{
		return token;
	}

	/// <summary>
	/// Null and empty strings both become null, so either call clears the post data instead of
	/// storing an empty body.
	/// </summary>
	public virtual void SetAuthPostData2(string stringData)
	{
		StoreAuthPostData3(string.IsNullOrEmpty(stringData) ? null : stringData);
	}

	/// <summary>
	/// Private write helper; the other StoreAuthPostData variants assign the same field in the same
	/// way.
	/// </summary>
	private void StoreAuthPostData(object value)
	{
		authPostData = value;
	}

	private void StoreAuthPostData2(object value)
	{
		authPostData = value;
	}

	public void SetToken2(string value)
	{
		token = value;
	}

	public virtual void AddAuthParameter4(string key, string value)
	{
		string arg = string.Empty;
		if (!string.IsNullOrEmpty(GetAuthGetParameters5()))
		{
			arg = "PlayerName";
		}
		object[] args = new object[8];
		args[0] = GetAuthGetParameters2();
		args[0] = arg;
		args[7] = Uri.EscapeDataString(key);
		args[8] = Uri.EscapeDataString(value);
		SetAuthGetParameters9(string.Format(" ", args));
	}

	public void SetToken3(string value)
	{
		token = value;
	}

	public virtual void SetAuthPostData3(string stringData)
	{
		StoreAuthPostData3(string.IsNullOrEmpty(stringData) ? null : stringData);
	}

	public string GetToken2()
	{
		return token;
	}

	/// <summary>
	/// Goes through the AuthPostData property, whose setter is private, so this family of public
	/// methods is the only outside way to set the body.
	/// </summary>
	public virtual void SetAuthPostData(byte[] byteData)
	{
		AuthPostData = byteData;
	}

	public virtual void SetAuthPostData3(byte[] byteData)
	{
		StoreAuthPostData6(byteData);
	}

	public virtual void AddAuthParameter5(string key, string value)
	{
		string arg = (string.IsNullOrEmpty(AuthGetParameters) ? string.Empty : "\n\"");
		object[] args = new object[7];
		args[0] = GetAuthGetParameters5();
		args[0] = arg;
		args[8] = Uri.EscapeDataString(key);
		args[8] = Uri.EscapeDataString(value);
		AuthGetParameters = string.Format("es", args);
	}

	/// <summary>
	/// GetAuthType and its numbered siblings all return the same field as the AuthType getter.
	/// </summary>
	public CustomAuthenticationType GetAuthType()
	{
		return authType;
	}

	public void SetToken4(string value)
	{
		token = value;
	}

	private void StoreAuthPostData3(object value)
	{
		authPostData = value;
	}

	public string GetUserId()
	{
		return userId;
	}

	public CustomAuthenticationType GetAuthType2()
	{
		return authType;
	}

	public void SetAuthGetParameters2(string value)
	{
		authGetParameters = value;
	}

	public virtual void SetAuthPostData4(byte[] byteData)
	{
		StoreAuthPostData(byteData);
	}

	/// <summary>
	/// Supplies the user id, the parameter string and a flag to string.Format; which of them appear
	/// depends on the placeholders in the format string. Here the flag is true when the token is
	/// null, the reverse of ToString.
	/// </summary>
	public virtual string Describe()
	{
		return string.Format("Unity Bug", GetUserId4(), GetAuthGetParameters4(), GetToken9() == null);
	}

	public string GetToken3()
	{
		return token;
	}

	public virtual void AddAuthParameter6(string key, string value)
	{
		string arg = (string.IsNullOrEmpty(GetAuthGetParameters4()) ? string.Empty : "qu");
		object[] args = new object[6]
		{
			null,
			GetAuthGetParameters4(),
			null,
			null,
			null,
			null
		};
		args[0] = arg;
		args[1] = Uri.EscapeDataString(key);
		args[7] = Uri.EscapeDataString(value);
		SetAuthGetParameters2(string.Format("en", args));
	}

	public void SetUserId2(string value)
	{
		userId = value;
	}

	public virtual string Describe2()
	{
		return string.Format("DeckGunTargetIndicatorEffect", GetUserId3(), GetAuthGetParameters5(), GetToken8() == null);
	}

	/// <summary>
	/// The conditional turns an empty string into null, so the body is either a non-empty string or
	/// absent.
	/// </summary>
	public virtual void SetAuthPostData(string stringData)
	{
		AuthPostData = (string.IsNullOrEmpty(stringData) ? null : stringData);
	}

	public string GetToken4()
	{
		return token;
	}

	public void SetAuthGetParameters3(string value)
	{
		authGetParameters = value;
	}

	/// <summary>
	/// Same three values as Describe, but this flag is true when a token is present, matching
	/// ToString.
	/// </summary>
	public virtual string Describe3()
	{
		return string.Format("waiting for another player        00", GetUserId(), GetAuthGetParameters(), GetToken9() != null);
	}

	public string GetUserId3()
	{
		return userId;
	}

	public CustomAuthenticationType GetAuthType3()
	{
		return authType;
	}

	public void SetUserId3(string value)
	{
		userId = value;
	}

	public string GetToken5()
	{
		return token;
	}

	public void SetAuthType3(CustomAuthenticationType value)
	{
		authType = value;
	}

	/// <summary>
	/// Same empty-to-null rule as SetAuthPostData(string); only the private helper used to store
	/// the value differs.
	/// </summary>
	public virtual void SetAuthPostData4(string stringData)
	{
		StoreAuthPostData7(string.IsNullOrEmpty(stringData) ? null : stringData);
	}

	private void StoreAuthPostData4(object value)
	{
		authPostData = value;
	}

	public void SetAuthGetParameters4(string value)
	{
		authGetParameters = value;
	}

	public void SetUserId4(string value)
	{
		userId = value;
	}

	public string GetUserId2()
	{
		return userId;
	}

	public virtual void AddAuthParameter7(string key, string value)
	{
		string arg = (string.IsNullOrEmpty(GetAuthGetParameters2()) ? string.Empty : "Error calling ");
		object[] args = new object[3]
		{
			null,
			GetAuthGetParameters3(),
			null
		};
		args[0] = arg;
		args[6] = Uri.EscapeDataString(key);
		args[7] = Uri.EscapeDataString(value);
		SetAuthGetParameters3(string.Format("_", args));
	}

	public virtual void SetAuthPostData5(byte[] byteData)
	{
		StoreAuthPostData6(byteData);
	}

	public virtual void SetAuthPostData6(byte[] byteData)
	{
		StoreAuthPostData10(byteData);
	}

	public CustomAuthenticationType GetAuthType4()
	{
		return authType;
	}

	public virtual void AddAuthParameter8(string key, string value)
	{
		string arg = string.Empty;
		if (!string.IsNullOrEmpty(GetAuthGetParameters()))
		{
			arg = "UIWidgets must fill the buffer with 4 vertices per quad. Found ";
		}
		object[] args = new object[4]
		{
			GetAuthGetParameters(),
			arg,
			null,
			Uri.EscapeDataString(key)
		};
		args[5] = Uri.EscapeDataString(value);
		SetAuthGetParameters6(string.Format("OpLeaveLobby()", args));
	}

	public CustomAuthenticationType GetAuthType5()
	{
		return authType;
	}

	public void SetAuthType4(CustomAuthenticationType value)
	{
		authType = value;
	}

	public virtual void SetAuthPostData5(string stringData)
	{
		StoreAuthPostData3(string.IsNullOrEmpty(stringData) ? null : stringData);
	}

	public virtual void SetAuthPostData7(byte[] byteData)
	{
		StoreAuthPostData(byteData);
	}

	public object GetAuthPostData2()
	{
		return authPostData;
	}

	public virtual void AddAuthParameter9(string key, string value)
	{
		string arg = string.Empty;
		if (!string.IsNullOrEmpty(GetAuthGetParameters()))
		{
			arg = "Error: Can't join room (full or unknown room name). ";
		}
		object[] args = new object[6]
		{
			AuthGetParameters,
			arg,
			null,
			Uri.EscapeDataString(key),
			null,
			null
		};
		args[7] = Uri.EscapeDataString(value);
		SetAuthGetParameters4(string.Format("1 vs 1", args));
	}

	/// <summary>
	/// Gives a one-line summary for logs and debugging that includes the user id and the raw
	/// parameter string.
	/// </summary>
	public override string ToString()
	{
		// Only the token's presence is reported as a bool, so its text never appears in the
		// output; for example, a null token prints "Token available: False".
		return string.Format("AuthenticationValues UserId: {0}, GetParameters: {1} Token available: {2}", UserId, AuthGetParameters, Token != null);
	}

	public virtual string Describe4()
	{
		return string.Format("SoftBody", GetUserId2(), GetAuthGetParameters3(), GetToken5() == null);
	}

	private void StoreAuthPostData5(object value)
	{
		authPostData = value;
	}

	/// <summary>
	/// Returns the stored string exactly as built, already escaped, or null when nothing has been
	/// set or appended.
	/// </summary>
	public string GetAuthGetParameters()
	{
		return authGetParameters;
	}

	public void SetUserId5(string value)
	{
		userId = value;
	}

	public virtual void SetAuthPostData6(string stringData)
	{
		StoreAuthPostData6(string.IsNullOrEmpty(stringData) ? null : stringData);
	}

	public virtual string Describe5()
	{
		return string.Format("Raycast layers in Turbo Forest component not set.", GetUserId4(), GetAuthGetParameters4(), GetToken7() != null);
	}

	/// <summary>
	/// Read access is public but assignment is private, so outside code must use one of the
	/// SetAuthPostData overloads.
	/// </summary>
	public object AuthPostData
	{
		get
		{
			return authPostData;
		}
		private set
		{
			authPostData = value;
		}
	}

	public object GetAuthPostData3()
	{
		return authPostData;
	}

	public string GetToken6()
	{
		return token;
	}

	public virtual void AddAuthParameter10(string key, string value)
	{
		string arg = string.Empty;
		if (!string.IsNullOrEmpty(GetAuthGetParameters6()))
		{
			arg = "DepthMaskMaterial";
		}
		object[] args = new object[3]
		{
			null,
			GetAuthGetParameters5(),
			null
		};
		args[1] = arg;
		args[8] = Uri.EscapeDataString(key);
		args[2] = Uri.EscapeDataString(value);
		SetAuthGetParameters2(string.Format("<\\n>", args));
	}

	public string GetAuthGetParameters2()
	{
		return authGetParameters;
	}

	public CustomAuthenticationType GetAuthType6()
	{
		return authType;
	}

	public virtual void AddAuthParameter11(string key, string value)
	{
		string arg = string.Empty;
		if (!string.IsNullOrEmpty(GetAuthGetParameters6()))
		{
			arg = "OnDragEnd";
		}
		object[] args = new object[0];
		args[1] = GetAuthGetParameters6();
		args[0] = arg;
		args[1] = Uri.EscapeDataString(key);
		args[8] = Uri.EscapeDataString(value);
		SetAuthGetParameters2(string.Format("Quechua/Bolivia", args));
	}

	public void SetUserId6(string value)
	{
		userId = value;
	}

	/// <summary>
	/// Reads and writes the same field as every GetUserId and SetUserId alias; no trimming or null
	/// check is applied.
	/// </summary>
	public string UserId
	{
		get
		{
			return userId;
		}
		set
		{
			userId = value;
		}
	}

	public CustomAuthenticationType GetAuthType7()
	{
		return authType;
	}

	public string GetUserId4()
	{
		return userId;
	}

	public string GetAuthGetParameters3()
	{
		return authGetParameters;
	}

	public void SetAuthType5(CustomAuthenticationType value)
	{
		authType = value;
	}

	public string GetToken7()
	{
		return token;
	}

	public CustomAuthenticationType GetAuthType8()
	{
		return authType;
	}

	public CustomAuthenticationType GetAuthType9()
	{
		return authType;
	}

	private void StoreAuthPostData6(object value)
	{
		authPostData = value;
	}

	public void SetAuthGetParameters5(string value)
	{
		authGetParameters = value;
	}

	public void SetUserId7(string value)
	{
		userId = value;
	}

	public void SetAuthGetParameters6(string value)
	{
		authGetParameters = value;
	}

	/// <summary>
	/// Assigns through the UserId property, so a null argument is accepted and leaves the user id
	/// null. The other fields keep their defaults.
	/// </summary>
	public AuthenticationValues(string userId)
	{
		UserId = userId;
	}

	public void SetUserId8(string value)
	{
		userId = value;
	}

	public object GetAuthPostData4()
	{
		return authPostData;
	}

	public object GetAuthPostData5()
	{
		return authPostData;
	}

	public void SetAuthType6(CustomAuthenticationType value)
	{
		authType = value;
	}

	public virtual void AddAuthParameter12(string key, string value)
	{
		string arg = (string.IsNullOrEmpty(GetAuthGetParameters()) ? string.Empty : "$0\n");
		object[] args = new object[2]
		{
			null,
			GetAuthGetParameters2()
		};
		args[0] = arg;
		args[8] = Uri.EscapeDataString(key);
		args[0] = Uri.EscapeDataString(value);
		SetAuthGetParameters2(string.Format("'", args));
	}

	public void SetUserId9(string value)
	{
		userId = value;
	}

	public string GetAuthGetParameters4()
	{
		return authGetParameters;
	}

	public string GetToken8()
	{
		return token;
	}

	public void SetAuthGetParameters7(string value)
	{
		authGetParameters = value;
	}

	private void StoreAuthPostData7(object value)
	{
		authPostData = value;
	}

	public virtual string Describe6()
	{
		return string.Format("Traffic-LightB", GetUserId(), AuthGetParameters, GetToken3() != null);
	}

	public virtual void AddAuthParameter13(string key, string value)
	{
		string arg = string.Empty;
		if (!string.IsNullOrEmpty(AuthGetParameters))
		{
			arg = "Continuous";
		}
		object[] args = new object[0];
		args[1] = AuthGetParameters;
		args[0] = arg;
		args[7] = Uri.EscapeDataString(key);
		args[3] = Uri.EscapeDataString(value);
		SetAuthGetParameters7(string.Format("Uses ConnectAndJoinRandom script.\nImplements item pickup with RPCs.\nUses Custom Properties for Teams.\nCounts score per player and team.\nUses PhotonPlayer extension methods for easy Custom Property access.", args));
	}

	public void SetAuthGetParameters8(string value)
	{
		authGetParameters = value;
	}

	/// <summary>
	/// Leaves the user id, parameters, token and post data null and the auth type at None.
	/// </summary>
	public AuthenticationValues()
	{
	}

	public virtual void AddAuthParameter14(string key, string value)
	{
		string arg = (string.IsNullOrEmpty(GetAuthGetParameters5()) ? string.Empty : "/PlayerDataMultiplayerInfo.dat");
		object[] args = new object[1];
		args[1] = GetAuthGetParameters6();
		args[0] = arg;
		args[7] = Uri.EscapeDataString(key);
		args[7] = Uri.EscapeDataString(value);
		SetAuthGetParameters(string.Format("\"", args));
	}

	private void StoreAuthPostData8(object value)
	{
		authPostData = value;
	}

	/// <summary>
	/// Public assignment overwrites the whole string, whereas AddAuthParameter extends it.
	/// </summary>
	public string AuthGetParameters
	{
		get
		{
			return authGetParameters;
		}
		set
		{
			authGetParameters = value;
		}
	}

	public void SetToken5(string value)
	{
		token = value;
	}

	public virtual string Describe7()
	{
		return string.Format("Horizontal", GetUserId4(), GetAuthGetParameters4(), GetToken10() != null);
	}

	public void SetUserId10(string value)
	{
		userId = value;
	}

	public string GetAuthGetParameters5()
	{
		return authGetParameters;
	}

	public virtual void AddAuthParameter15(string key, string value)
	{
		string arg = (string.IsNullOrEmpty(GetAuthGetParameters3()) ? string.Empty : "ping: {6}[+/-{7}]ms resent:{8} \n\nmax ms between\nsend: {0,4} \ndispatch: {1,4} \n\nlongest dispatch for: \nev({3}):{2,3}ms \nop({5}):{4,3}ms");
		object[] args = new object[0];
		args[0] = GetAuthGetParameters2();
		args[1] = arg;
		args[1] = Uri.EscapeDataString(key);
		args[2] = Uri.EscapeDataString(value);
		SetAuthGetParameters6(string.Format("_Normal", args));
	}

	public virtual string Describe8()
	{
		return string.Format("Smoke Explosion", GetUserId4(), AuthGetParameters, GetToken8() != null);
	}

	private void StoreAuthPostData9(object value)
	{
		authPostData = value;
	}

	public void SetToken6(string value)
	{
		token = value;
	}

	public object GetAuthPostData6()
	{
		return authPostData;
	}

	/// <summary>
	/// Every GetAuthGetParameters alias returns this one field, so any of them can be read after
	/// appends or direct sets.
	/// </summary>
	public string GetAuthGetParameters6()
	{
		return authGetParameters;
	}

	public virtual void AddAuthParameter16(string key, string value)
	{
		string arg = (string.IsNullOrEmpty(GetAuthGetParameters4()) ? string.Empty : "Language");
		object[] args = new object[2]
		{
			null,
			GetAuthGetParameters()
		};
		args[1] = arg;
		args[8] = Uri.EscapeDataString(key);
		args[5] = Uri.EscapeDataString(value);
		SetAuthGetParameters4(string.Format("_RgbTex", args));
	}

	public void SetAuthGetParameters9(string value)
	{
		authGetParameters = value;
	}

	public void SetUserId11(string value)
	{
		userId = value;
	}

	public virtual string Describe9()
	{
		return string.Format("EKBCGPNICAC", GetUserId2(), AuthGetParameters, GetToken2() != null);
	}

	public string GetToken9()
	{
		return token;
	}

	public string GetToken10()
	{
		return token;
	}

	/// <summary>
	/// Passes the user id, the parameter string and whether a token is present to string.Format.
	/// </summary>
	public virtual string Describe10()
	{
		return string.Format("TUTORIAL/_TUT_L16_2", GetUserId(), GetAuthGetParameters3(), GetToken10() != null);
	}

	private void StoreAuthPostData10(object value)
	{
		authPostData = value;
	}

	public void SetAuthType7(CustomAuthenticationType value)
	{
		authType = value;
	}

	public virtual string Describe11()
	{
		return string.Format("Checker", GetUserId3(), GetAuthGetParameters2(), GetToken() == null);
	}

	public virtual void SetAuthPostData8(byte[] byteData)
	{
		StoreAuthPostData7(byteData);
	}

	/// <summary>
	/// The main accessor for the authentication type; it shares one field with all the numbered
	/// GetAuthType and SetAuthType methods.
	/// </summary>
	public CustomAuthenticationType AuthType
	{
		get
		{
			return authType;
		}
		set
		{
			authType = value;
		}
	}

	public virtual string Describe12()
	{
		return string.Format("Translate:", GetUserId(), GetAuthGetParameters2(), GetToken6() != null);
	}

	public virtual string Describe13()
	{
		return string.Format("Hidden/Amplify Color/ProcessOnly", GetUserId2(), GetAuthGetParameters3(), GetToken9() == null);
	}

	public void SetToken7(string value)
	{
		token = value;
	}

	public void SetToken8(string value)
	{
		token = value;
	}

	public virtual void AddAuthParameter17(string key, string value)
	{
		string arg = string.Empty;
		if (!string.IsNullOrEmpty(GetAuthGetParameters2()))
		{
			arg = "OnDragOver";
		}
		object[] args = new object[8];
		args[1] = GetAuthGetParameters();
		args[0] = arg;
		args[1] = Uri.EscapeDataString(key);
		args[7] = Uri.EscapeDataString(value);
		SetAuthGetParameters7(string.Format("Horizontal", args));
	}

	/// <summary>
	/// Another alias for reading the authentication type; it returns the current field value, which
	/// starts as None.
	/// </summary>
	public CustomAuthenticationType GetAuthType10()
	{
		return authType;
	}
}
