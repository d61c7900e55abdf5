using UnityEngine;

/// <summary>
/// A button that can be touched. The engine sends OnMouseDown and OnMouseUp only while its collider
/// is enabled, and each raises its event with this button's gameObject.
/// </summary>
public class DialogButton : MonoBehaviour
{
		public delegate void ClickEventHandler (GameObject sender);

		public event ClickEventHandler TouchDown_Click_Event;
		public event ClickEventHandler TouchUp_Click_Event;

		void OnMouseDown ()
		{
				if (TouchDown_Click_Event != null) {
						TouchDown_Click_Event (gameObject);
				}
		}

		void OnMouseUp ()
		{
				if (TouchUp_Click_Event != null) {
						TouchUp_Click_Event (gameObject);
				}
		}
}
