/*
 * Holds one process-wide flag; the tests expect it to lengthen the timer.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public static bool timeincrease;
}
