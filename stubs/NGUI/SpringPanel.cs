// Stand-in for NGUI's SpringPanel (UI library): springs a panel to a position over a few frames.
using System;
using UnityEngine;

/// <summary>
/// Moves its object's local position toward target each Update (faster with a higher strength),
/// shifting the panel's clip offset the other way so the content scrolls, and stops on arrival.
/// </summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel spring = go.GetComponent<SpringPanel>();
        if (spring == null)
            spring = go.AddComponent<SpringPanel>();
        spring.target = pos;
        spring.strength = strength;
        spring.enabled = true;
        return spring;
    }

    private void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - (float)Math.Exp(-strength * Time.deltaTime));
        if ((after - target).sqrMagnitude < 0.01f)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
            panel.clipOffset = panel.clipOffset - new Vector2(after.x - before.x, after.y - before.y);
    }
}
