using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public static Transform target;            //The target the camera follow

    public Vector3 offset;

    //Offset of position

    [Range(1, 10)]
    public float smoothFactor;              //Lerp smothing factor

    public Vector3 minValues, maxValues;

    //Only follow the target
    private void FixedUpdate()
    {
        Follow();
    }

    void Follow()
    {
        Vector3 targetPosition = target.position + offset;
        targetPosition = Vector3.Max(minValues, Vector3.Min(maxValues, targetPosition));

        // smoothFactor 5 with a 0.02 s fixed step moves the camera 10% of the remaining gap per
        // tick.
        transform.position = Vector3.Lerp(transform.position, targetPosition, smoothFactor * Time.fixedDeltaTime);
    }
}
