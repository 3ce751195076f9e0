/*
 * Holds values shared across the whole program as static fields on a MonoBehaviour, so scripts in
 * any scene read and write the same copy without needing an instance. Those values stay in place
 * across scene loads. The fields mix run flags, text set during play and fixed Color32 palettes
 * for cards, text and upgrade buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneDataShare : MonoBehaviour
{


	/// <summary>
	/// Starts false. The bool fields below without an initializer also start false, the string
	/// fields start null and stage starts at 0 until some code assigns them.
	/// </summary>
	public static bool loadedalready = false;

    public static bool doublespeed;
    public static double stage;
    public static string cardchangevariable;
    public static string cardupgradedwas;
    public static string userDataEmail;
	public static string newSceneName;
	public static string currentmapselection;
	public static string MissionName;
	public static bool profilePanelInView;
	public static bool displayNamePanelInView;
	public static bool displayChangeDisplayNameResult;
    public static bool changeDisplayNameResultPanel;
    public static bool TitleScreenResponseDisplay;
	public static bool FetchUserData;
	public static bool FetchAIData;
	public static bool LibraryDictionary;
	public static bool Create1PlayerDeck;
	public static bool gotcosts;
	public static bool gotneeds;
	public static bool gotconstants;
	public static bool TheLibrary;
	public static bool AIEndTurnCompleted;
	public static bool PlayerEndTurnCompleted;
    public static bool animationISactive;
    public static bool carddrawISactive;
    public static bool carddrawatstartcompleted;
	
	/// <summary>
	/// Color32 takes red, green, blue and alpha as bytes from 0 to 255, so an alpha of 255 is fully
	/// opaque.
	/// </summary>
	public static Color32 squadcolor = new Color32(35, 17, 255, 255);
	public static Color32 battlecolor = new Color32(255, 109, 0, 255); //ff6d00
    public static Color32 regimentcolor = new Color32(0, 133, 38, 255); //008526
	public static Color32 systemcolor = new Color32(255, 0, 0, 255);
	/// <summary>
	/// Alpha 0 makes this fully transparent, so a graphic given this colour shows nothing rather
	/// than black.
	/// </summary>
	public static Color32 nothing = new Color32(0, 0, 0, 0);
	public static Color32 blackcolor = new Color32(0, 0, 0, 255);
    public static Color32 whitecolor = new Color32(255, 255, 255, 255);
    public static Color32 yellowcolor = new Color32(255, 255, 10, 255);
    public static Color32 redcolor = new Color32(255, 0, 0, 255);
    public static Color32 greencolor = new Color32(0, 255, 0, 255);

	public static Color32 cardcommon = new Color32(129, 128, 127, 255);
    public static Color32 carduncommon = new Color32(36, 148, 45, 255); //24942d
    public static Color32 cardrare = new Color32(36, 15, 208, 255); //240fd0
    public static Color32 cardepic = new Color32(150, 15, 208, 255);
    public static Color32 cardlegendary = new Color32(240, 131, 30, 255);


    public static Color32 upgradeButtonBackground = new Color32(210, 210, 210, 255);
    public static Color32 upgradeButtonBackgroundWhenReady = new Color32(9, 246, 0, 255);
    /// <summary>
    /// Same green as the ready background but with alpha 0, so the not-ready state shows no
    /// background colour at all.
    /// </summary>
    public static Color32 upgradeButtonBackgroundNotReady = new Color32(9, 246, 0, 0);
    public static Color32 upgradeButtonText = new Color32(0, 0, 0, 255);
    public static Color32 upgradeButtonTextWhenReady = new Color32(0, 0, 0, 255);
    /// <summary>
    /// Alpha is 0 here too, so text given this colour is invisible whatever its blue value.
    /// </summary>
    public static Color32 upgradeButtonTextNotReady = new Color32(0, 44, 255, 0);
}
