using UnityEngine;
using MenuStates;

/// <summary>
/// The menu state machine: shows the screen of the current state and hides the others. It starts
/// in MainMenu.
/// </summary>
public class MenuSM : MonoBehaviour {

    public static MenuSM Instance;

    public GameObject mainMenuScreen;
    public GameObject playScreen;
    public GameObject creditsScreen;

    public EState CurrentEState { get; private set; }

    void Awake() {
        Instance = this;
        ChangeState(EState.MainMenu);
    }

    public void ChangeState(EState _state) {
        CurrentEState = _state;
        mainMenuScreen.SetActive(_state == EState.MainMenu);
        playScreen.SetActive(_state == EState.Play);
        creditsScreen.SetActive(_state == EState.Credits);
    }
}
