using System;
using UnityEngine;
using Mechanic;

public static class Misc
{
    /// <summary>
    /// The fixed origin that stored times count their seconds from.
    /// </summary>
    public static DateTime DefaultDate()
    {
        return new DateTime(2026, 1, 1);
    }

    /// <summary>
    /// Minutes and seconds, e.g. 75 gives "1:15".
    /// </summary>
    public static string TimeToString(float time)
    {
        int seconds = (int)time;
        return seconds / 60 + ":" + (seconds % 60).ToString("00");
    }

    public static void ApplyColorToVehicle(GameObject vehicle, ColorVariation colorVariation)
    {
        foreach (Renderer renderer in vehicle.GetComponentsInChildren<Renderer>())
            renderer.material.color = colorVariation.color;
    }
}
