using System.Collections;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    /// <summary>
    /// For time seconds the camera eases toward point (its own z kept) at speed, then goes back
    /// to where it was.
    /// </summary>
    public void TimedLook(float time, Vector3 point, int speed)
    {
        StartCoroutine(Look(time, point, speed));
    }

    IEnumerator Look(float time, Vector3 point, int speed)
    {
        Vector3 start = transform.position;
        Vector3 target = new Vector3(point.x, point.y, start.z);
        float end = Time.time + time;

        while (Time.time < end)
        {
            transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * speed);
            yield return null;
        }

        transform.position = start;
    }
}
