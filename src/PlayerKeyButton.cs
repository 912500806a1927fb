/*
 * Lets a player rebind their first control key. Clicking the button marks that player as waiting.
 * The next key pressed is written into that player's entry in the controls list, and Escape
 * cancels. A static field holds the waiting state for all such buttons, so only one player can
 * wait at a time, and the button is tinted while its player waits.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PlayerKeyButton : MonoBehaviour {

    public Button button;
    public Text keyText;
    public Color selectedColor;

    [Range(1, 4)]
    public int player;

    private ColorBlock buttonColors;

    /// <summary>
    /// 0 means no player is waiting; the players are numbered 1 to 4.
    /// </summary>
    private static int waitingForPlayer = 0;

    void Awake() {
        if(button) {
            buttonColors = button.colors;
            button.onClick.AddListener(() => {
                waitingForPlayer = player;
            });
        }
    }

    void Start() {
        RefreshText();
    }

    void Update() {
        if(waitingForPlayer == player) {
            // Checks every KeyCode value each frame to find which key went down.
            foreach(KeyCode kCode in Enum.GetValues(typeof(KeyCode))) {
                if(Input.GetKeyDown(kCode)) {
                    if(kCode == KeyCode.Escape) {
                        waitingForPlayer = 0;
                    } else {
                        ControlsManager.Instance.controls.Find(
                            (ControlsManager.Control _a) => {
                                return _a.player == waitingForPlayer;
                            }
                        ).keys[0] = (kCode);

                        // The label is refreshed from the controls list, so it shows what was
                        // actually stored.
                        RefreshText();

                        waitingForPlayer = 0;
                    }
                    // Only the first pressed key in enum order is taken each frame.
                    break;
                }
            }
        }

        if(button) {
            if(waitingForPlayer == player) {
                ColorBlock colors = button.colors;
                colors.normalColor = selectedColor;
                colors.highlightedColor = selectedColor;
                button.colors = colors;
            } else {
                button.colors = buttonColors;
            }
        }
    }

    void RefreshText() {
        ControlsManager.Control control = ControlsManager.Instance.controls.Find(
            (ControlsManager.Control _a) => {
                return _a.player == player;
            }
        );

        if(keyText) {
            keyText.text = control.keys[0].ToString();
        }
    }
}
