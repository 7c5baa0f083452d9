/*
 * Server config with two game URLs: the local one when running in the Unity Editor, the WWW one in
 * player builds.
 */
using UnityEngine;

public abstract class InAppLocalServerConfig : InAppServerConfig {
    public abstract string gameServerUrlWWW { get; }
    public abstract string gameServerUrlLocal { get; }

    public override string gameServerUrl
    {
        get { return Application.isEditor ? gameServerUrlLocal : gameServerUrlWWW; }
    }
}
