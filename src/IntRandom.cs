/*
 * Serializable integer range; each read of Random draws an int from m_min up to m_max, max
 * excluded.
 */
using System;
using UnityEngine;

[Serializable]
 public class IntRandom
{

    public int m_min;
    public int m_max;

    public IntRandom(int min, int max)
    {
        m_min = min;
        m_max = max;
    }

    public float Random
    {
        get { return UnityEngine.Random.Range(m_min, m_max); }
    }
}
