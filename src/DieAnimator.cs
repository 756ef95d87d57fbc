using System.Collections;
using UnityEngine;

public class DieAnimator : MonoBehaviour
{
    /// <summary>
    /// Face 1 first.
    /// </summary>
    public Sprite[] faces;

    /// <summary>
    /// Shows random faces for time seconds, then face result.
    /// </summary>
    public void RollDie(float time, int result)
    {
        StartCoroutine(Roll(time, result));
    }

    IEnumerator Roll(float time, int result)
    {
        SpriteRenderer die = GetComponent<SpriteRenderer>();
        float end = Time.time + time;

        while (Time.time < end)
        {
            die.sprite = faces[Random.Range(0, faces.Length)];
            yield return null;
        }

        die.sprite = faces[result - 1];
    }
}
