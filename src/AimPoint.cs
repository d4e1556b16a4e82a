/*
 * Component with one public float field and no behaviour.
 */
using UnityEngine;

public class AimPoint : MonoBehaviour
{
    public float speedToRotate;
}
