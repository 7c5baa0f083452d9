/*
 * Window scene base that shows up to three buttons in a NORRENIAButtonGrid and closes when any of
 * them is pressed. During SetupParam, each supplied button's onClicked is saved and replaced with
 * a handler. That handler hands the saved action to onCloseAction before calling Close. Without a
 * first button, a default OK button is added, so the grid always has at least one button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class ButtonGridWindowScene : WindowSceneRoot {

	[SerializeField]
	private NORRENIAButtonGrid buttonGrid=null;

	private Action onButton1Clicked;
	private Action onButton2Clicked;
	private Action onButton3Clicked;

	protected ButtonGridWindowScene() {
	}

	/// <summary>
	/// Hides the base property with a cast of the same _sceneParams field. An InvalidCastException
	/// follows if a plain WindowSceneRoot.SceneParams was stored.
	/// </summary>
	protected new SceneParams sceneParams {
		get {return (SceneParams)_sceneParams;}
		set {_sceneParams = value;}
	}
 
	protected override void SetupParam() {
		base.SetupParam();
		SetupButton();
	}

	private void SetupButton() {
		// The saved actions are cleared first, so a button left out in this setup keeps no action
		// from an earlier setup.
		onButton1Clicked = null;
		onButton2Clicked = null;
		onButton3Clicked = null;
		
		List<NORRENIAButton.Parameter> paramList = new List<NORRENIAButton.Parameter>();
		if(sceneParams.button1Paramter != null) {
			onButton1Clicked = sceneParams.button1Paramter.onClicked;
			// The Parameter object is changed in place, so the caller's instance now points at
			// OnButton1Click.
			sceneParams.button1Paramter.onClicked = OnButton1Click;
			paramList.Add(sceneParams.button1Paramter);
		}else {
			paramList.Add(new NORRENIAButton.Parameter("OK",OnButton1Click));
		}
		if(sceneParams.button2Paramter != null) {
			onButton2Clicked = sceneParams.button2Paramter.onClicked;
			sceneParams.button2Paramter.onClicked = OnButton2Click;
			paramList.Add(sceneParams.button2Paramter);
		}
		if(sceneParams.button3Paramter != null) {
			onButton3Clicked = sceneParams.button3Paramter.onClicked;
			sceneParams.button3Paramter.onClicked = OnButton3Click;
			paramList.Add(sceneParams.button3Paramter);
		}
		buttonGrid.SetParameterList(paramList);
	}

	void OnButton1Click() {
		onCloseAction = onButton1Clicked;
		Close();
	}
	void OnButton2Click() {
		onCloseAction = onButton2Clicked;
		Close();
	}
	void OnButton3Click() {
		onCloseAction = onButton3Clicked;
		Close();
	}

	[Serializable]
	public new class SceneParams : WindowSceneRoot.SceneParams {
		public NORRENIAButton.Parameter button1Paramter = null;
		public NORRENIAButton.Parameter button2Paramter = null;
		public NORRENIAButton.Parameter button3Paramter = null;
		/// <summary>
		/// The second and third buttons default to null, so passing one parameter gives a
		/// single-button window.
		/// </summary>
		public void SetButtonParameters(NORRENIAButton.Parameter button1Paramter,NORRENIAButton.Parameter button2Paramter=null,NORRENIAButton.Parameter button3Paramter=null) {
			this.button1Paramter = button1Paramter;
			this.button2Paramter = button2Paramter;
			this.button3Paramter = button3Paramter;			
		}
	}
}
