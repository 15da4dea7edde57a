/*
 * Holds game-wide state in two kinds of storage. The plain static fields live only while the app
 * runs and start at their defaults on each launch. Every property passes straight through to
 * PlayerPrefs under a string key, so those values persist between sessions. Nothing here calls
 * PlayerPrefs.Save.
 */
using UnityEngine;

public static class Global
{
	/// <summary>
	/// isPlaying starts true. The other flags and KillTime start false or zero on each launch,
	/// because they are never written to PlayerPrefs.
	/// </summary>
	public static bool isPlaying = true;
	public static bool isTerCol;
	public static bool ArrTerCol;
	public static bool isEnemyCol;
	public static bool isDead;
	public static float KillTime;
	public static int GOLD_PURCHAISING;
	/// <summary>
	/// GOLD is not persisted, so it reads 0 after every launch until code sets it. HUDFPS
	/// re-enables ads only when GOLD is 0.
	/// </summary>
	public static int GOLD;
	/// <summary>
	/// Each getter calls GetInt with no default, so an unset key reads as 0. The equipment slots
	/// therefore start at 0 on a fresh install.
	/// </summary>
	public static int Suit
	{
		get { return PlayerPrefs.GetInt("Suit"); }
		set { PlayerPrefs.SetInt("Suit", value); }
	}
	public static int Mask
	{
		get { return PlayerPrefs.GetInt("Mask"); }
		set { PlayerPrefs.SetInt("Mask", value); }
	}
	public static int Fins
	{
		get { return PlayerPrefs.GetInt("Fins"); }
		set { PlayerPrefs.SetInt("Fins", value); }
	}
	public static int Equipment
	{
		get { return PlayerPrefs.GetInt("Equipment"); }
		set { PlayerPrefs.SetInt("Equipment", value); }
	}
	public static int PGun
	{
		get { return PlayerPrefs.GetInt("PGun"); }
		set { PlayerPrefs.SetInt("PGun", value); }
	}
	public static int AGun
	{
		get { return PlayerPrefs.GetInt("AGun"); }
		set { PlayerPrefs.SetInt("AGun", value); }
	}
    /// <summary>
    /// HUDFPS sets this to 0 when it turns ads off and to 1 when it turns them on again.
    /// </summary>
    public static int Ads
    {
        get { return PlayerPrefs.GetInt("Ads"); }
        set { PlayerPrefs.SetInt("Ads", value); }
    }
    /// <summary>
    /// HUDFPS writes the average frame rate of each measuring interval here. With the default 0.5 s
    /// interval, that is a PlayerPrefs write twice a second.
    /// </summary>
    public static float FPS
    {
        get { return PlayerPrefs.GetFloat("FPS"); }
        set { PlayerPrefs.SetFloat("FPS", value); }
    }
	/// <summary>
	/// The key is one lower than the property name: lic2 uses "lic1", lic3 uses "lic2" and lic4
	/// uses "lic3".
	/// </summary>
	public static int lic2
	{
		get { return PlayerPrefs.GetInt("lic1"); }
		set { PlayerPrefs.SetInt("lic1", value); }
	}
	public static int lic3
	{
		get { return PlayerPrefs.GetInt("lic2"); }
		set { PlayerPrefs.SetInt("lic2", value); }
	}
	public static int lic4
	{
		get { return PlayerPrefs.GetInt("lic3"); }
		set { PlayerPrefs.SetInt("lic3", value); }
	}
	public static int Graphics
	{
		get { return PlayerPrefs.GetInt("Graphics"); }
		set { PlayerPrefs.SetInt("Graphics", value); }
	}
	public static int GraphicsSet
	{
		get { return PlayerPrefs.GetInt("GraphicsSet"); }
		set { PlayerPrefs.SetInt("GraphicsSet", value); }
	}
	public static float WaterLevel
	{
		get { return PlayerPrefs.GetFloat("WaterLevel"); }
		set { PlayerPrefs.SetFloat("WaterLevel", value); }
	}
	public static float TimeWater
	{
		get { return PlayerPrefs.GetFloat("TimeWater"); }
		set { PlayerPrefs.SetFloat("TimeWater", value); }
	}
	public static string KilledEnemy
	{
		get { return PlayerPrefs.GetString("KilledEnemy"); }
		set { PlayerPrefs.SetString("KilledEnemy", value); }
	}
	public static float KilledEnemyCost
	{
		get { return PlayerPrefs.GetFloat("KilledEnemyCost"); }
		set { PlayerPrefs.SetFloat("KilledEnemyCost", value); }
	}
	public static int NeedHelp
	{
		get { return PlayerPrefs.GetInt("NeedHelp"); }
		set { PlayerPrefs.SetInt("NeedHelp", value); }
	}

	public static int AllowLevel
	{
		get { return PlayerPrefs.GetInt("AllowLevel"); }
		set { PlayerPrefs.SetInt("AllowLevel", value); }
	}
	/// <summary>
	/// MONEY persists across launches, unlike the GOLD field above.
	/// </summary>
	public static int MONEY
	{
		get { return PlayerPrefs.GetInt("MONEY"); }
		set { PlayerPrefs.SetInt("MONEY", value); }
	}
	public static int LANGUAGE
	{
		get { return PlayerPrefs.GetInt("LANGUAGE"); }
		set { PlayerPrefs.SetInt("LANGUAGE", value); }
	}
	public static int SND
	{
		get { return PlayerPrefs.GetInt("SND"); }
		set { PlayerPrefs.SetInt("SND", value); }
	}
	public static int SFX
	{
		get { return PlayerPrefs.GetInt("SFX"); }
		set { PlayerPrefs.SetInt("SFX", value); }
	}
	public static int Vibration
	{
		get { return PlayerPrefs.GetInt("Vibration"); }
		set { PlayerPrefs.SetInt("Vibration", value); }
	}
	public static int GunSpeed
	{
		get { return PlayerPrefs.GetInt("GunSpeed"); }
		set { PlayerPrefs.SetInt("GunSpeed", value); }
	}
	public static int blood
	{
		get { return PlayerPrefs.GetInt("blood"); }
		set { PlayerPrefs.SetInt("blood", value); }
	}
    public static int GameType
    {
        get { return PlayerPrefs.GetInt("GameType"); }
        set { PlayerPrefs.SetInt("GameType", value); }
    }
}
