/*
 * Reports a live snapshot of mouse input: the X, Y and scroll-wheel axes and the states of mouse
 * buttons 0, 1 and 2, read at the moment configText is evaluated.
 */
using System.Text;
using UnityEngine;

public class InputDataInspector : UnityDataInspector
{
	public override string title { get { return "UnityEngine.Input"; } }
		
	public override string configText {
		get{
			var sb = new StringBuilder ();
			sb.Append (string.Format (DataInspector.Format1, "Input.GetAxis (Mouse X)", Input.GetAxis("Mouse X")));
			sb.Append (string.Format (DataInspector.Format1, "Input.GetAxis (Mouse Y)", Input.GetAxis("Mouse Y")));
			sb.Append (string.Format (DataInspector.Format1, "Input.GetAxis (Mouse ScrollWheel)",
				Input.GetAxis ("Mouse ScrollWheel")));
			// Buttons 0, 1 and 2 are the left, right and middle mouse buttons.
			sb.Append (string.Format (DataInspector.Format1, "Input.GetMouseButton (0)", Input.GetMouseButton (0)));
			sb.Append (string.Format (DataInspector.Format1, "Input.GetMouseButton (1)", Input.GetMouseButton (1)));
			sb.Append (string.Format (DataInspector.Format1, "Input.GetMouseButton (2)", Input.GetMouseButton (2)));

		return sb.ToString ();
		}
	}
}
