/*
 * Reports device and graphics capabilities from UnityEngine.SystemInfo as Format2 rows, evaluated
 * each time configText is read. Rows come in three groups separated only in source: device and
 * graphics-adapter identity, then limits and processor details, then the supports flags followed
 * by total system memory. Output order is exactly append order, so a new row goes wherever its
 * Append call is placed.
 */
using System.Text;
using UnityEngine;

public class SystemInfoDataInspector : UnityDataInspector
{
	public override string title { get { return "UnityEngine.SystemInfo"; } }
		
	public override string configText {
		get {
			var sb = new StringBuilder ();
			// deviceModel, deviceName and deviceType identify the hardware; deviceType is an enum
			// and prints by its member name.
			sb.Append (string.Format (DataInspector.Format2, "deviceModel", SystemInfo.deviceModel));
			sb.Append (string.Format (DataInspector.Format2, "deviceName", SystemInfo.deviceName));
			sb.Append (string.Format (DataInspector.Format2, "deviceType", SystemInfo.deviceType));
			sb.Append (string.Format (DataInspector.Format2, "graphicsDeviceID", SystemInfo.graphicsDeviceID));
			sb.Append (string.Format (DataInspector.Format2, "graphicsDeviceName", SystemInfo.graphicsDeviceName));
			sb.Append (string.Format (DataInspector.Format2, "graphicsDeviceVendor", SystemInfo.graphicsDeviceVendor));
			sb.Append (string.Format (DataInspector.Format2, "graphicsDeviceVendorID", SystemInfo.graphicsDeviceVendorID));
			sb.Append (string.Format (DataInspector.Format2, "graphicsDeviceVersion", SystemInfo.graphicsDeviceVersion));
			// graphicsMemorySize is reported by Unity in megabytes, not bytes.
			sb.Append (string.Format (DataInspector.Format2, "graphicsMemorySize", SystemInfo.graphicsMemorySize));
			// graphicsShaderLevel is an integer code for shader capability; 50 corresponds to
			// shader model 5.0.
			sb.Append (string.Format (DataInspector.Format2, "graphicsShaderLevel", SystemInfo.graphicsShaderLevel));

			sb.Append (string.Format (DataInspector.Format2, "maxTextureSize", SystemInfo.maxTextureSize));
			// npotSupport is an NPOTSupport enum telling how non-power-of-two textures are
			// handled.
			sb.Append (string.Format (DataInspector.Format2, "npotSupport", SystemInfo.npotSupport));
			sb.Append (string.Format (DataInspector.Format2, "operatingSystem", SystemInfo.operatingSystem));
			// processorCount is the number of logical processors.
			sb.Append (string.Format (DataInspector.Format2, "processorCount", SystemInfo.processorCount));
			sb.Append (string.Format (DataInspector.Format2, "processorType", SystemInfo.processorType));
			sb.Append (string.Format (DataInspector.Format2, "supportedRenderTargetCount", SystemInfo.supportedRenderTargetCount));

			// Each supports flag is a bool and prints as True or False.
			sb.Append (string.Format (DataInspector.Format2, "supports3DTextures", SystemInfo.supports3DTextures));
			sb.Append (string.Format (DataInspector.Format2, "supportsAccelerometer", SystemInfo.supportsAccelerometer));
			sb.Append (string.Format (DataInspector.Format2, "supportsComputeShaders", SystemInfo.supportsComputeShaders));
			sb.Append (string.Format (DataInspector.Format2, "supportsGyroscope", SystemInfo.supportsGyroscope));
			sb.Append (string.Format (DataInspector.Format2, "supportsImageEffects", SystemInfo.supportsImageEffects));
			sb.Append (string.Format (DataInspector.Format2, "supportsInstancing", SystemInfo.supportsInstancing));
			sb.Append (string.Format (DataInspector.Format2, "supportsLocationService", SystemInfo.supportsLocationService));
			sb.Append (string.Format (DataInspector.Format2, "supportsRenderTextures", SystemInfo.supportsRenderTextures));
			sb.Append (string.Format (DataInspector.Format2, "supportsRenderToCubemap", SystemInfo.supportsRenderToCubemap));
			sb.Append (string.Format (DataInspector.Format2, "supportsShadows", SystemInfo.supportsShadows));
			sb.Append (string.Format (DataInspector.Format2, "supportsSparseTextures", SystemInfo.supportsSparseTextures));
			sb.Append (string.Format (DataInspector.Format2, "supportsStencil", SystemInfo.supportsStencil));
			sb.Append (string.Format (DataInspector.Format2, "supportsVibration", SystemInfo.supportsVibration));
			// systemMemorySize is likewise in megabytes, so 4096 means about 4 GB.
			sb.Append (string.Format (DataInspector.Format2, "systemMemorySize", SystemInfo.systemMemorySize));

			return sb.ToString ();
		}
	}

}
