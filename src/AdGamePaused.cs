/*
 * Holds one static paused flag, shared app-wide and initially false.
 */
using UnityEngine;

public class AdGamePaused
{
	 public static bool paused = false;
}
