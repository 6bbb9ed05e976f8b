/*
 * Fades the graphics of its object and its children: AddFadeIn from hidden to full, AddFadeOut
 * from full to hidden, over the given seconds. While faded out, its Button takes no clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFade : MonoBehaviour
{
    private float m_from;
    private float m_to;
    private float m_time;
    private float m_elapsed;

    public void AddFadeIn(float time)
    {
        startFade(0, 1, time);
    }

    public void AddFadeOut(float time)
    {
        startFade(1, 0, time);
    }

    private void startFade(float from, float to, float time)
    {
        m_from = from;
        m_to = to;
        m_time = time;
        m_elapsed = 0;
        setAlpha(from);
        Button btn = GetComponent<Button>();
        if (btn != null)
        {
            btn.interactable = to > 0;
        }
    }

    void Update()
    {
        if (m_elapsed >= m_time)
        {
            return;
        }
        m_elapsed += Time.deltaTime;
        float t = m_elapsed >= m_time ? 1 : m_elapsed / m_time;
        setAlpha(m_from + (m_to - m_from) * t);
    }

    private void setAlpha(float alpha)
    {
        List<Transform> list = new List<Transform>();
        list.Add(transform);
        for (int i = 0; i < list.Count; i++)
        {
            Graphic g = list[i].GetComponent<Graphic>();
            if (g != null)
            {
                Color c = g.color;
                c.a = alpha;
                g.color = c;
            }
            for (int j = 0; j < list[i].childCount; j++)
            {
                list.Add(list[i].GetChild(j));
            }
        }
    }
}
