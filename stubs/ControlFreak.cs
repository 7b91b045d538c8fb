// Stands in for the Control Freak touch-input plug-in: CFInput reads the engine's Input, and
// TouchController is the on-screen controls' component that the game enables and disables.
using UnityEngine;

public static class CFInput {
	public static float GetAxis (string name) { return Input.GetAxis(name); }
	public static bool GetKey (KeyCode key) { return Input.GetKey(key); }
	public static bool GetKeyDown (KeyCode key) { return Input.GetKeyDown(key); }
	public static bool GetKeyUp (KeyCode key) { return Input.GetKeyUp(key); }
	public static bool GetButton (string name) { return Input.GetButton(name); }
	public static bool GetButtonDown (string name) { return Input.GetButtonDown(name); }
}

public class TouchController : MonoBehaviour {
}

namespace Slider {}
