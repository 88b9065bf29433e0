/*
 * Shared compile-time constants: object tags, scene names, two integer counts and sound effect
 * names. Being const, their values are copied into every place that uses them, so a change needs a
 * rebuild of those callers.
 */
using UnityEngine;

public static class Constants
{
	public const string TAG_GOAL = "GOAL";
	public const string TAG_OBSTACLE = "OBSTACLE";
	public const string TAG_VEHICLE = "VEHICLE";
	public const string TAG_LOADING = "LOADING";
	public const string TAG_ROTATING = "ROTATING";

	public const string LEVEL_LOADING = "Loading";
	public const string LEVEL_PREFIX = "Level";
	public const string LEVEL_MAIN_MENU = "MainMenu";
	public const int LEVEL_COUNT = 20;
	public const int PLAY_COUNT = 4;

	/// <summary>
	/// Each sound effect name is the "sfx_" prefix followed by a lowercase or camel-cased word.
	/// </summary>
	public const string SFX_VICTORY = "sfx_cheering";
	public const string SFX_RUNNING = "sfx_running";
	public const string SFX_CRASH = "sfx_crash";
	public const string SFX_BRAKES = "sfx_brakes";
	public const string SFX_ENGINE_START = "sfx_engineStart";
	public const string SFX_REVERSE = "sfx_reverse";
}
