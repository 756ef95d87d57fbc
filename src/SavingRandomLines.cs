/*
 * Each time the object is enabled, clears every line's played flag and runs PlayLines, which shows
 * distinct random lines one at a time, restarting the parent timeline for each, then shows a
 * completion message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Playables;

[System.Serializable]
public struct Line
{
    public string line;
    public bool hasPlayed;
}

public class SavingRandomLines : MonoBehaviour
{
    public List<Line> lineList;

    TextMeshProUGUI tm;
    PlayableDirector timeline;
    Animator anim;
    Line newLine;

    void OnEnable()
    {
        tm = GetComponent<TextMeshProUGUI>();
        timeline = GetComponentInParent<PlayableDirector>();
        anim = GetComponent<Animator>();

        ResetHasPlayed();
        StartCoroutine(PlayLines());
    }

    void SetNewRandomLine()
    {
        // Keeps drawing until it hits an unplayed line, so every line shown in one run is
        // distinct.
        newLine = lineList[Random.Range(0, lineList.Count)];

        while (newLine.hasPlayed)
        {
            newLine = lineList[Random.Range(0, lineList.Count)];
            print("Saving line has already been played");
        }

        int index = lineList.IndexOf(newLine);

        tm.text = newLine.line;
        
        // Line is a struct, so the list element is copied, changed and written back; editing
        // newLine alone would leave the list unchanged.
        Line modifyLine = lineList[index];
        modifyLine.hasPlayed = true;
        lineList[index] = modifyLine;

        timeline.time = 0;
        timeline.Play();
    }

    void SetSpecificLine(string line)
    {
        tm.text = line;

        timeline.time = 0;
        timeline.Play();
    }

    IEnumerator PlayLines()
    {
        // With 10 lines this picks an integer from 4 to 6, since the int overload excludes its
        // upper bound of 7.
        int rand = Random.Range(Mathf.RoundToInt(lineList.Count * 0.4f), Mathf.RoundToInt(lineList.Count * 0.7f));

        for (int i = 0; i < rand; i++)
        {
            SetNewRandomLine();
            yield return new WaitForSeconds((float)timeline.duration);
        }

        tm.color = Color.white;
        timeline.enabled = false;
        SetSpecificLine("Save complete!");
        anim.SetTrigger("Complete");
    }

    void ResetHasPlayed()
    {
        for (int i = 0; i < lineList.Count; i++)
        {
            Line modifyLine = lineList[i];
            modifyLine.hasPlayed = false;
            lineList[i] = modifyLine;
        }
    }
}
