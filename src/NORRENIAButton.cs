/*
 * Base button with a label, a click callback and an enabled flag; subclasses decide how the label
 * is stored and how the state is drawn. OnClick drops clicks that come within 0.5 s of the last
 * accepted one, timed in unscaled time so time-scale changes do not affect it.
 * isEnabledNegativeButton is true for an enabled button whose label is one of the fixed Japanese
 * cancel, close, back and no labels.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public abstract class NORRENIAButton : BaseScript {
    protected static readonly HashSet<string> NegativeButtonLabelSet = new HashSet<string> { "キャンセル", "閉じる", "戻る", "いいえ" };

    public Button button { get { return gameObject.SafeGetComponent<Button>(); } }

    public System.Action onClicked;

    public abstract string text { get; set; }

    bool _isEnabled = true;
    public virtual bool isEnabled { 
		get {
			return _isEnabled;
		}
        set {
			_isEnabled = value;
            // Every set redraws through UpdateState, even when the value does not change.
            UpdateState();
        }
    }

    public bool isEnabledNegativeButton { get { return isEnabled && NegativeButtonLabelSet.Contains(text); } }

	float lastClickedTime;
	const float ClickBlockTime = 0.5f;

	public override void Init ()
	{
		base.Init ();
		
		UpdateState ();
	}

	public void SetParameter(Parameter parameter){
		text = parameter.labelText;
		onClicked = parameter.onClicked;
	}

	public void OnClick()
	{
		// For example, if the last accepted click was at 10.0 s, a click at 10.4 s is dropped and
		// one at 10.6 s runs. lastClickedTime starts at 0, so clicks in the first half second also
		// fail this check.
		var isClickable = lastClickedTime + ClickBlockTime < Time.unscaledTime;

		if (isClickable) {
			lastClickedTime = Time.unscaledTime;
			onClicked.Call ();
		}
	}

    protected abstract void UpdateState();

	public class Parameter {
		public string labelText {get; set;}
		public	System.Action onClicked {get; set;}

		public Parameter(string labelText = null, System.Action onClicked = null)
		{
			this.labelText = labelText;
			this.onClicked = onClicked;
		}
	}
}
