/*
 * Plays a button sound effect on press, on click, or after holding for longPressTime seconds,
 * whichever the Inspector flags enable. It handles two input styles: OnPress, OnClick and
 * OnDragOut, and the EventSystems pointer callbacks, which repeat the same logic. Releasing,
 * dragging out or leaving the button cancels a pending long-press sound. Subclasses pick the
 * effect through playSeId.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public abstract class AbstractButtonSound : BaseScript, IPointerHandler {

    [SerializeField]
    bool isPlayOnPress = false;

    [SerializeField]
    bool isPlayOnClick = true;

    [SerializeField]
    bool isPlayOnLongPress = false;
    [SerializeField]
    float longPressTime = 0.6f;

    /// <summary>
    /// Set on every press and cleared whenever PlaySound runs. So if a press sound or long-press
    /// sound has already played, the click that follows stays silent until the next press.
    /// </summary>
    bool enableClick;

    public void OnPress(bool isDown)
    {
        if (isDown)
        {
            enableClick = true;
            if (isPlayOnPress && MonoBehaviourSingleton<NORRENIASoundManager>.instance != null)
            {
                PlaySound();
            }

            if (isPlayOnLongPress)
            {
                // The delayed sound fires only if no release, drag-out or exit cancels it within
                // longPressTime seconds. For example, with 0.6 a release at 0.4 s stops it.
                Invoke("PlaySound", longPressTime);
            }
        }
        else
        {
            CancelPlaySound();
        }
    }

    public void OnClick()
    {
        if (isPlayOnClick && enableClick && MonoBehaviourSingleton<NORRENIASoundManager>.instance != null)
        {
            PlaySound();
        }
    }

    public void OnDragOut(GameObject obj)
    {
        CancelPlaySound();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        enableClick = true;
        if (isPlayOnPress && MonoBehaviourSingleton<NORRENIASoundManager>.instance != null)
        {
            PlaySound();
        }

        if (isPlayOnLongPress)
        {
            Invoke("PlaySound", longPressTime);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        CancelPlaySound();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (isPlayOnClick && enableClick && MonoBehaviourSingleton<NORRENIASoundManager>.instance != null)
        {
            PlaySound();
        }
    }

    public void OnPointerEnter(PointerEventData eventData){}

    public void OnPointerExit(PointerEventData eventData)
    {
        CancelPlaySound();
    }

    protected abstract SeId playSeId { get; }

    void PlaySound()
    {
        enableClick = false;
        MonoBehaviourSingleton<NORRENIASoundManager>.instance.PlaySE(playSeId);
    }

    void CancelPlaySound()
    {
        // Cancels by method name, so the string here and in both Invoke calls must match PlaySound
        // exactly.
        CancelInvoke("PlaySound");
    }
}
