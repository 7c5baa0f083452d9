/*
 * Reports UnityEngine.Caching state as text, one Format1 row per value, computed fresh whenever
 * configText is read. Each disk-space figure appears twice, raw in bytes and divided down to
 * megabytes, and the expiration delay appears both as seconds and as a TimeSpan.
 */
using System;
using System.Text;
using UnityEngine;

public class CachingDataInspector : UnityDataInspector
{
	public override string title { get { return "UnityEngine.Caching"; } }
		
	public override string configText {
		get{
			var sb = new StringBuilder ();
			sb.Append (string.Format (DataInspector.Format1, "enabled", Caching.enabled));
			sb.Append (string.Format (DataInspector.Format1, "ready", Caching.ready));
			sb.Append (string.Format (DataInspector.Format1, "maximumAvailableDiskSpace", Caching.maximumAvailableDiskSpace));
			// Integer division by 1,048,576 truncates, so 1,572,864 bytes shows as 1.
			sb.Append (string.Format (DataInspector.Format1, "maximumAvailableDiskSpace(MB)", Caching.maximumAvailableDiskSpace / (1024 * 1024)));
			sb.Append (string.Format (DataInspector.Format1, "spaceOccupied", Caching.spaceOccupied));
			sb.Append (string.Format (DataInspector.Format1, "spaceOccupied(MB)", Caching.spaceOccupied / (1024 * 1024)));
			sb.Append (string.Format (DataInspector.Format1, "spaceFree", Caching.spaceFree));
			sb.Append (string.Format (DataInspector.Format1, "spaceFree(MB)", Caching.spaceFree / (1024 * 1024)));
			sb.Append (string.Format (DataInspector.Format1, "expirationDelay", Caching.expirationDelay));
			// TimeSpan prints days.hours:minutes:seconds, so 12,960,000 seconds becomes
			// 150.00:00:00.
			sb.Append (string.Format (DataInspector.Format1, "expirationDelay(日)", TimeSpan.FromSeconds(Caching.expirationDelay)));

		return sb.ToString ();
		}
	}
}
