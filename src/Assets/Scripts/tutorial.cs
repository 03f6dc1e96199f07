/*
 * Holds one static flag, tuto, which outlives scene loads.
 */
using UnityEngine;

public class tutorial : MonoBehaviour
{
    public static bool tuto;
}
