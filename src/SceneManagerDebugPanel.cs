using UnityEngine.UI;

/// <summary>
/// SceneManagerの情報表示パネル
/// </summary>
public abstract class SceneManagerDebugPanel : BaseScript
{
    /// <summary>
    /// ラベルの表示更新
    /// </summary>
    protected abstract void UpdateLabel();

    /// <summary>
    /// SceneManager.
    /// </summary>
    private NORRENIASceneManager sceneManager
    {
        get
        {
            return NORRENIASceneManager.instance;
        }
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    public override void Start()
    {
        base.Start();
        // Subscribed here and removed in OnDestroy, so the manager drops this panel with it.
        sceneManager.onFinishLoading += OnFinishLoading;
    }

    /// <summary>
    /// Stops following the scene manager's loads.
    /// </summary>
    public override void OnDestroy()
    {
        if (sceneManager != null)
        {
            sceneManager.onFinishLoading -= OnFinishLoading;
        }
        base.OnDestroy();
    }

    /// <summary>
    /// 情報を更新する
    /// </summary>
    public void OnFinishLoading()
    {
        UpdateLabel();
    }
}
