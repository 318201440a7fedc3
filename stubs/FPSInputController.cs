// Stand-in for the first-person input controller of Unity's Standard Assets, as this game extends it:
// only the flag that is true while the moose attack is on. The host sets it as the scene's trigger would.
using UnityEngine;

public class FPSInputController : MonoBehaviour {
	public static bool Mooseattack;
}
