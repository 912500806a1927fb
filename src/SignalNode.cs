using UnityEngine;

/// <summary>
/// A node that takes part in the game's signal; Powerup is one.
/// </summary>
public class SignalNode : MonoBehaviour {
}
