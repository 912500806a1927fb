using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the keys of each player 1 to 4; PlayerKeyButton rebinds the first of them.
/// </summary>
public class ControlsManager : MonoBehaviour {

    /// <summary>
    /// The keys of one player.
    /// </summary>
    public class Control {
        public int player;
        public KeyCode[] keys;
    }

    public static ControlsManager Instance;

    // Player 1 starts on Return, the key PlayerController fires with.
    public List<Control> controls = new List<Control> {
        new Control { player = 1, keys = new KeyCode[] { KeyCode.Return } },
        new Control { player = 2, keys = new KeyCode[] { KeyCode.Space } },
        new Control { player = 3, keys = new KeyCode[] { KeyCode.UpArrow } },
        new Control { player = 4, keys = new KeyCode[] { KeyCode.DownArrow } }
    };

    void Awake() {
        Instance = this;
    }
}
