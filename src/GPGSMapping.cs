/*
 * Returns one fixed achievement id string on every call.
 */
using UnityEngine;

public static class GPGSMapping
{
  public static string GetGPGSId()
  {
    return "YOUR_ACHIEVEMENT_ID";
  }
}
