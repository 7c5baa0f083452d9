/*
 * Shows a background texture and cross-fades to new ones. The new texture goes into an overlay
 * whose alpha rises from 0 to 1 over 0.3 s; the base image then takes it and the overlay is hidden
 * again. The instance flagged primary becomes the static instance. After each scene load it shows
 * or hides both images and loads the page scene's background, or the group scene's when the page
 * names "Default".
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BackgroundImage : BaseScript {

	[SerializeField]
	RawImage bgRawImage;

	[SerializeField]
	RawImage swapBgRawImage;

	[SerializeField]
	CanvasGroup swapBgCanvasGroup;

    [SerializeField]
    bool isPrimary = false;

	/// <summary>
	/// Set only by a primary instance in Awake, and stays null if none exists. A later primary
	/// replaces an earlier one.
	/// </summary>
	static BackgroundImage _instance = null;
	public static BackgroundImage instance {
		get {
			return _instance;
		}
	}

	public override void Awake ()
	{
        if (isPrimary)
        {
            _instance = this;
            MonoBehaviourSingleton<NORRENIASceneManager>.instance.onFinishLoading += OnFinishLoading;
        }

		base.Awake ();

		// Sizes the base image to whatever texture is assigned when Awake runs.
		bgRawImage.SetNativeSize ();
	}

	public void SetTextureWithFade(string imageName)
	{
		Debug.Log( name + "#SetTextureWithFade imageName=" + imageName);
		// Resources.Load returns null when nothing exists at this path, and that null is passed on
		// to the fade.
		Texture aTexture = Resources.Load ("Background TexturesCompressed/" + imageName) as Texture;
		SetTextureWithFade (aTexture);
	}

	public void SetTextureWithFade(Texture texture)
	{
		// Resetting alpha first makes every fade start from a transparent overlay, even if the
		// previous fade has not finished.
		swapBgCanvasGroup.alpha = 0;
		swapBgRawImage.texture = texture;

		Sequence sequence = DOTween.Sequence();
		sequence.Append (DOTween.To (() => swapBgCanvasGroup.alpha, alpha => swapBgCanvasGroup.alpha = alpha, 1, 0.3f)
		         .SetEase (Ease.Linear));
		// Hands the texture to the base image and clears the overlay, so the next fade starts from
		// the same state.
		sequence.OnComplete (() => 
			{
				bgRawImage.texture = swapBgRawImage.texture;
				swapBgCanvasGroup.alpha = 0;
		});
		sequence.Play ();
	}

    public void SetTexture(string imageName)
    {
		Debug.Log( name + "#SetTextureWithFade imageName=" + imageName);
        Texture aTexture = Resources.Load ("Background TexturesCompressed/" + imageName) as Texture;
        SetTexture (aTexture);
    }

    public void SetTexture(Texture texture)
    {
        // Swaps instantly, with no fade, and leaves the overlay as it is.
        bgRawImage.texture = texture;
    }

    void OnFinishLoading()
    {
        Debug.Log(name + "#OnFinishChangePageScene -in-");

        var isShowBackground = MonoBehaviourSingleton<NORRENIASceneManager>.instance.currentPageScene.isShowBackgroundImage;
        bgRawImage.gameObject.SetActive(isShowBackground);
        swapBgRawImage.gameObject.SetActive(isShowBackground);

        if (isShowBackground)
        {
            string backgroundImageName = MonoBehaviourSingleton<NORRENIASceneManager>.instance.currentPageScene.backgroundImageName;
            // For example, a page whose background name is "Default" shows its group scene's
            // background instead.
            if (backgroundImageName == "Default")
            {
                backgroundImageName = MonoBehaviourSingleton<NORRENIASceneManager>.instance.currentGroupScene.backgroundImageName;
            }

            SetTextureWithFade(backgroundImageName);
        }
    }
}
