using System;
using UnityEngine;

/// <summary>
/// Counts its label up from 0 to endingValue over about a second.
/// </summary>
public class NGUICountingLabelScript : MonoBehaviour
{
    public int endingValue;

    const int steps = 20;
    const float stepTime = 0.05f;
    int currentValue;
    UILabel label;

    void Start()
    {
        label = GetComponent<UILabel>();
        Invoke("countUp", stepTime);
    }

    void countUp()
    {
        currentValue = Math.Min(endingValue, currentValue + Math.Max(1, endingValue / steps));
        label.text = "" + currentValue;
        if (currentValue < endingValue)
        {
            Invoke("countUp", stepTime);
        }
    }
}
