/*
 * Relays each click on its own Button to every handler of the static Fire event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    public static event Action Fire;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => { if (Fire != null) Fire(); });
    }
}
