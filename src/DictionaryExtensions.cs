/*
 * Helpers that dump dictionaries as key=value lines and do key lookups that treat a null value as
 * absent.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

public static class DictionaryExtensions {

	public static string ToKeyValueString(this Dictionary<string, string> val) {
		var result = new StringBuilder();
		// Each pair becomes key, "=", value and a newline, so {a:"1"} gives "a=1\n". A null value
		// leaves nothing after "=".
		val.ForEach( aPair => result.Append(aPair.Key + "=" + aPair.Value + "\n") );
		return result.ToString();
	}

	public static string ToKeyValueString(this Dictionary<string, object> val) {
		var result = new StringBuilder();
		val.ForEach( aPair => result.Append(aPair.Key + "=" + aPair.Value + "\n") );
		return result.ToString();
	}

	public static bool ContainsKeyAndData<K, V>( this Dictionary<K, V> dict, K key ) {
		// True only when the key maps to a non-null value that, if it is an ICollection, holds at
		// least one element.
		if( dict.ContainsKey( key ) && dict[ key ] != null )
		{
			if( dict[ key ] is ICollection )
			{
				return (dict[ key ] as ICollection).Count > 0;
			}
			else
			{
				return true;
			}
		}
		else
		{
			return false;
		}
	}

	public static bool ContainsKey<K, V>(this Dictionary<K, V> dict, K key) {
		// dict.ContainsKey here binds to Dictionary's own method, not this extension, so there is
		// no recursion.
		if(dict.ContainsKey(key) && dict[key] != null) {
			return true;
		}
		return false;
	}

	public static V GetValueOrDefault<K, V>(this Dictionary<K, V> dic, K key, V defaultVal)  {
		V outVal	= default(V);
		bool isKeyExists	= dic.TryGetValue(key, out outVal);
		// A missing key or a null value gives defaultVal. For value types only a missing key does.
		return( isKeyExists && outVal != null ) ? outVal : defaultVal;
	}
}
