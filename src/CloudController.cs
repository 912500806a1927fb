/*
 * Slides a RectTransform's pivot rightward each physics step at a random speed, so the element
 * drifts relative to its anchor.
 */
using UnityEngine;

public class CloudController : MonoBehaviour {

    public float minSpeed;
    public float maxSpeed;

    private float speed;

    private RectTransform rt;

    void Awake() { 
        rt = GetComponent<RectTransform>();

        rt.pivot = new Vector2(Random.value, 0);

        RandomSpeed();
    }

    void FixedUpdate() {
        rt.pivot += Vector2.right * speed * Time.deltaTime;

        // Subtracting 1 rather than setting 0 keeps any overshoot, so 1.02 becomes 0.02.
        if(rt.pivot.x >= 1) {
            rt.pivot -= Vector2.right;
            RandomSpeed();
        }
    }

    void RandomSpeed() { 
        speed = Random.Range(minSpeed, maxSpeed);
    }
}
