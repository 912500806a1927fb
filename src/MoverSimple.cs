/*
 * Moves the object's local position each physics step at a constant speed, either along a vector
 * built from an angle or along a given direction.
 */
using UnityEngine;

public class MoverSimple : MonoBehaviour
{

    // fields
    //*******************************************************************
    public enum EMovementType
    {

        Angle, Direction
    }

    public EMovementType movementType;
    public float angle;
    public Vector3 direction;
    public float speed;

    // methods
    //*******************************************************************
    protected void FixedUpdate()
    {

        switch (movementType)
        {

            case EMovementType.Angle:
                transform.localPosition += (Vector3)Utils.Math.AngleToVector(angle).normalized * speed * Time.deltaTime;
                break;

            case EMovementType.Direction:
                // Normalizing makes speed alone set the units per second; a zero direction
                // normalizes to zero, so the object stays put.
                transform.localPosition += direction.normalized * speed * Time.deltaTime;
                break;
        }
    }
}
