/*
 * Drives two overlay shields. The loading shield follows API requests through the events hooked in
 * Init. The transition shield is reference counted, so nested show and hide pairs produce a single
 * show and a single hide. While it animates in, scene start is held through the scene manager and
 * a clear super shield is shown. A hide that arrives during that animation is deferred until the
 * show callback runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviourSingleton<LoadingManager>
{
    [SerializeField]
    private ShieldPanel loadingSheld;

    [SerializeField]
    private ShieldPanel transitionShield;

    private int transitionLoadingCounter = 0;
    private bool displayingTransition = false;

    /// <summary>
    /// A new list is built on each access from the two serialized shields.
    /// </summary>
    private List<ShieldPanel> shieldPanelList
    {
        get
        {
            return new List<ShieldPanel>()
            {
                loadingSheld , transitionShield
            };
        }
    }

    protected static NORRENIASceneManager sceneManager
    {
        get
        {
            return NORRENIASceneManager.instance;
        }
    }

    protected static ShieldManager shieldManager
    {
        get
        {
            return ShieldManager.instance;
        }
    }

    public override void Init()
    {
        // Init must run before any request, or the loading shield will not follow requests.
        ApiSenderBase.onStartRequest += ShowLoading;
        ApiSenderBase.onFinishRequest += HideLoading;
    }

    public bool isEnableAnySchiled
    {
        get
        {
            return shieldPanelList.Exists( aPanel => aPanel.gameObject.activeInHierarchy );
        }
    }

    // --Loading
    public void ShowLoading()
    {
        this.loadingSheld.Show();
    }

    public void HideLoading()
    {
        this.loadingSheld.Hide();
    }

    // --TransitionLoading
    public void ShowTransitionLoading()
    {
        // 0から1に変わった場合のみ処理する
        if((++transitionLoadingCounter) == 1)
        {
            // Runs only on the 0 to 1 step: Show, Show, Hide, Hide moves the counter through 1, 2,
            // 1, 0, so only the first show and the last hide take effect.
            shieldManager.ShowClearSuperShield();

            displayingTransition = true;
            sceneManager.WaitStartScene();

            this.transitionShield.Show(() =>
            {
                sceneManager.CancelWaitStartScene();

                // If the counter reached 0 while the animation played, HideTransitionLoading
                // skipped hiding, so the hide happens here.
                displayingTransition = false;

                // ShowしてHideがすぐ来たパターンが0かどうか
                if (transitionLoadingCounter == 0)
                {
                    // ShowしてHideがすぐ来たのでここでHideする
                    HideTransitionLoadingInternal();
                }
            });
		}
    }

    /// <summary>
    /// Hiding is skipped while the show animation is still playing and is completed in the show
    /// callback.
    /// </summary>
    public void HideTransitionLoading()
    {
        // カウンタを減らして0になったとき、
        if((--transitionLoadingCounter) == 0)
        {
            // アニメーション再生中でなければ
            if(displayingTransition == false)
            {
                // 表示していないので非表示にする
                HideTransitionLoadingInternal();
            }
        }
    }

    /// <summary>
    /// The super shield is removed only after the hide animation finishes.
    /// </summary>
    private void HideTransitionLoadingInternal()
    {
        transitionShield.Hide(()=>
        {
            shieldManager.HideClearSuperShield();
        });
    }
}
