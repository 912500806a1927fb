/*
 * On click, asks the menu state machine to switch to goState, but only while it is in
 * enabledOnState; clicks in any other state do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using MenuStates;

[RequireComponent(typeof(Button))]
public class MenuStateButton : MonoBehaviour {

    public EState goState;
    public EState enabledOnState;

    void Awake() {
        Button button = GetComponent<Button>();

        button.onClick.AddListener(() => { 
            if(MenuSM.Instance.CurrentEState == enabledOnState) { 
                MenuSM.Instance.ChangeState(goState);            
            }
        });
    }
}
