/*
 * Marker base type that ServerConfig uses, through ReflectionHelper, to build its list of in-app
 * servers.
 */
using UnityEngine;

public abstract class InAppServerConfig : ServerConfig {
}
