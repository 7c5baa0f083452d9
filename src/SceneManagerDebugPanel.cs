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
        // Subscribed here and never removed, so the manager keeps a reference after this panel is
        // destroyed.
        sceneManager.onFinishLoading += OnFinishLoading;
    }

    /// <summary>
    /// 情報を更新する
    /// </summary>
    public void OnFinishLoading()
    {
        UpdateLabel();
    }
}
