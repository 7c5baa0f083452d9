/*
 * Reports UnityEngine.Profiler settings and memory figures as Format2 rows, read fresh on each
 * configText access. Memory values are turned into strings before being passed in, so each row
 * receives grouped text rather than a raw number.
 */
using System.Text;
using UnityEngine;

public class ProfilerDataInspector : UnityDataInspector
{
	public override string title { get { return "UnityEngine.Profiler"; } }

	public override string configText {
		get {
			var sb = new StringBuilder ();
			sb.Append (string.Format (DataInspector.Format2, "enabled", Profiler.enabled));
			sb.Append (string.Format (DataInspector.Format2, "enableBinaryLog", Profiler.enableBinaryLog));
			sb.Append (string.Format (DataInspector.Format2, "logFile", Profiler.logFile));
			sb.Append (string.Format (DataInspector.Format2, "supported", Profiler.supported));
			// The "#,0" format groups thousands and drops decimals, so 12345678 shows as
			// 12,345,678 with the current culture's separator.
			sb.Append (string.Format (DataInspector.Format2, "GetMonoHeapSize ()", Profiler.GetMonoHeapSize().ToString("#,0")));
			sb.Append (string.Format (DataInspector.Format2, "GetMonoUsedSize ()", Profiler.GetMonoUsedSize().ToString("#,0")));
			sb.Append (string.Format (DataInspector.Format2, "GetTotalAllocatedMemory ()", Profiler.GetTotalAllocatedMemory().ToString("#,0")));
			sb.Append (string.Format (DataInspector.Format2, "GetTotalReservedMemory ()", Profiler.GetTotalReservedMemory().ToString("#,0")));
			sb.Append (string.Format (DataInspector.Format2, "GetTotalUnusedReservedMemory ()", Profiler.GetTotalUnusedReservedMemory().ToString("#,0")));
			// usedHeapSize is formatted the same way, keeping all six memory rows comparable.
			sb.Append (string.Format (DataInspector.Format2, "usedHeapSize", Profiler.usedHeapSize.ToString("#,0")));
			return sb.ToString ();
		}
	}
}
