using UnityEngine;

/// <summary>
/// This class attached to gameobject just wait for Escape button pressed to exit the application.
/// </summary>
public class ExitApplicationScript : MonoBehaviour {

	/// <summary>
	/// Escape also corresponds to the Android back key, so pressing back quits the app.
	/// </summary>
	private void Update () { 
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
