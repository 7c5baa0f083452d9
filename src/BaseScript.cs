/*
 * Base behaviour whose Init runs at Start and again on every later enable, and whose Format runs
 * on every disable after Start. The first OnEnable comes before Start, so skipping it keeps Init
 * to a single call at startup.
 */
using UnityEngine;
using System.Collections;

public class BaseScript : MonoBehaviour {
	
    /// <summary>
    /// Becomes true only at the end of the first Start. Until then OnEnable and OnDisable do
    /// nothing.
    /// </summary>
    bool _startedFlag;
    RectTransform _rectTransform;

    public RectTransform rectTransform
    {
        get
        {
            // Looked up once and cached. Unity's null check also treats a destroyed component as
            // null, which triggers a fresh lookup.
            if (_rectTransform == null)
            {
                _rectTransform = gameObject.SafeGetComponent<RectTransform>(); 
            }

            return _rectTransform;
        } 
    }

    public virtual void Awake()
	{
	}

    public virtual void OnEnable()
    {
		if (!_startedFlag) {
			return;
		}

        Init();
    }

	public virtual void Start()
	{
		Init ();

		_startedFlag = true;
	}

	public virtual void OnDisable()
	{
		if(!_startedFlag)
		{
			return;
		}

		Format ();
	}
				
	public virtual void OnDestroy()
	{
	}

	/// <summary>
	/// These helpers only return an enumerator, so the caller must pass it to StartCoroutine.
	/// </summary>
	protected IEnumerator WaitAndCall(float delayTime, System.Action callback)
	{
		yield return new WaitForSeconds (delayTime);
		callback.Call();
	}

	protected IEnumerator WaitForEndOfFrameAndCall(System.Action callback)
	{
		yield return new WaitForEndOfFrame ();
		callback.Call();
	}

	public virtual void Init() {}
	public virtual void Format() {}
	protected virtual void Preformat() {}
}
