/*
 * Rebuilds a container's buttons in a coroutine. It removes the old buttons, waits a frame, adds
 * one prefab instance per parameter and configures it, waits another frame, then calls Reposition,
 * which subclasses override to lay the buttons out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NORRENIAButtonGrid : BaseScript {

	[SerializeField]
	protected GameObject buttonContainer;

	[SerializeField]
	protected NORRENIAButton buttonPrefab;

	protected List<NORRENIAButton> buttonList = new List<NORRENIAButton>();

	public void SetParameterList(List<NORRENIAButton.Parameter> parameterList)
	{
		StartCoroutine (SetParameterListExecute(parameterList));
	}

	protected virtual IEnumerator SetParameterListExecute(List<NORRENIAButton.Parameter> parameterList)
	{
		Clear ();

		yield return new WaitForEndOfFrame ();

		for (int i = 0; i < parameterList.Count; i++) {
			var aParameter = parameterList [i];
			var buttonObj = NORRENIATools.AddChild (buttonContainer.gameObject, buttonPrefab.gameObject);
			// Every button gets the same name: the prefab name followed by "00".
			buttonObj.name = buttonPrefab.name + "00";
			var aButton = buttonObj.GetComponent<NORRENIAButton> ();
			aButton.SetParameter (aParameter);
			buttonList.Add (aButton);
		}

		yield return new WaitForEndOfFrame ();

		Reposition ();
	}

	protected virtual void Clear()
	{
		foreach (NORRENIAButton aButton in buttonList) {
			Destroy (aButton.gameObject);
		}

		buttonList.Clear ();
		// Destroy takes effect later, so detaching here removes the old children from the
		// container at once. It also detaches any children that are not listed buttons.
		buttonContainer.transform.DetachChildren ();
	}

	protected virtual void Reposition()
	{
	}
}
