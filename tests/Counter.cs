// Counts the calls that an event wired to Hit makes.
using UnityEngine;

public class Counter : MonoBehaviour
{
    public int hits;

    void Hit()
    {
        hits++;
    }
}
