/*
 * Fires the Shrink or Grow animator trigger on wake, and keeps the object last among its siblings
 * so that in UI it draws on top of them.
 */
using UnityEngine;

public class TransitionController : MonoBehaviour {

    public bool shrink = true;

    void Awake() {
        GetComponent<Animator>().SetTrigger(shrink ? "Shrink" : "Grow");
    }

    void Update() {
        if(transform.GetSiblingIndex() < transform.parent.childCount-1) {
            transform.SetAsLastSibling();
        }
    }

    public void Grow() {
        GetComponent<Animator>().SetTrigger("Grow");
    }

    public void Shrink() {
        GetComponent<Animator>().SetTrigger("Shrink");
    }
}
