/*
 * Opens a single-button system message through SuperMessageWindowScene.Open. The label and close
 * action are passed as the first button's parameter.
 */
using System;

public class SystemMessageWindow {

	static void OpenPartial(string title, string message, string buttonLabel, Action onClose) {
		
		SuperMessageWindowScene.Open(title, message, new NORRENIAButton.Parameter(buttonLabel,onClose),null,null,null, true);
	}

	public static void Open(string title, string message, string buttonLabel="", Action onClose = null) {
		OpenPartial(title, message, buttonLabel, onClose);
	}
}
