/*
 * Sets the shared game mode to this button's option on click, and each physics step tints the
 * button while that mode is current, otherwise restoring its colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModeOptionButton : MonoBehaviour {

    public Button button;
    public Color selectedColor;
    public Game.EGameMode option;

    private ColorBlock buttonColors;

    void Awake() {
        if(button) {
            // Saved before any tinting, so the unselected look can be put back later.
            buttonColors = button.colors;
            button.onClick.AddListener(() => {
                Game.gameMode = option;
            });
        }
    }

    void FixedUpdate() {
        if(button) {
            if(Game.gameMode == option) {
                ColorBlock colors = button.colors;
                colors.normalColor = selectedColor;
                colors.highlightedColor = selectedColor;
                button.colors = colors;
            } else {
                button.colors = buttonColors;
            }
        }
    }
}
