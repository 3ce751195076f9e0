public partial class MainMenu : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Each public Canvas field is serialized by Unity and assigned in the Inspector. If one is
    /// left unassigned, any member access on it, such as setting enabled, throws at runtime.
    /// </summary>
    public UnityEngine.Canvas Canvas_Character;
    public UnityEngine.Canvas Canvas_Equipment;
    public UnityEngine.Canvas Canvas_Money;
    public UnityEngine.Canvas Canvas_Arena;
    public UnityEngine.Canvas Canvas_Ranked;
    public UnityEngine.Canvas Canvas_Shop;
    public UnityEngine.Canvas Canvas_noenergy;
    public UnityEngine.Canvas Canvas_DailyReward;
    public UnityEngine.Canvas Canvas_ChangeName;
    public UnityEngine.Canvas Canvas_Leaderboard;
    public UnityEngine.Canvas Canvas_NewPlayer;
    public UnityEngine.Canvas Canvas_SetName;
    public UnityEngine.Canvas Canvas_Updates;
    public UnityEngine.Canvas Canvas_Bonuses;
    public UnityEngine.UI.Text updates;
    public UnityEngine.UI.Text releaseversion;
    /// <summary>
    /// Private and not serialized, so it starts as null on every load. It must be assigned before
    /// it is indexed or its Length is read.
    /// </summary>
    private string[] fightDetails;

    /// <summary>
    /// Unity calls Awake once when the instance loads, before any Start method, so the character
    /// canvas is switched on before the first frame is drawn.
    /// </summary>
    private void Awake()
    {
        // Only this canvas is enabled here. Every other canvas field keeps the enabled state
        // stored in the scene, so which panels start hidden depends on that saved state.
        this.Canvas_Character.enabled = true;
    }

    /// <summary>
    /// GameObject references are set in the Inspector. A reference to an object destroyed at
    /// runtime compares equal to null under Unity's overloaded equality.
    /// </summary>
    public UnityEngine.GameObject Level;
    public UnityEngine.GameObject Levelarena;
    public UnityEngine.GameObject Levelranked;
    public UnityEngine.GameObject PointsLeft;
    public UnityEngine.GameObject Attributes;
    public UnityEngine.GameObject Coins;
    public UnityEngine.GameObject CoinsNeeded;
    public UnityEngine.GameObject Strength;
    public UnityEngine.GameObject Dexterity;
    public UnityEngine.GameObject Intellect;
    public UnityEngine.GameObject Focus;
    public UnityEngine.GameObject Stamina;
    public UnityEngine.GameObject Regen;
    public UnityEngine.GameObject Agility;
    public UnityEngine.GameObject Armor;
    public UnityEngine.GameObject Resistance;
    public UnityEngine.GameObject Energy;
    public UnityEngine.GameObject Energyranked;
    public UnityEngine.GameObject CharacterName;
    public UnityEngine.GameObject equipStrength;
    public UnityEngine.GameObject equipDexterity;
    public UnityEngine.GameObject equipIntellect;
    public UnityEngine.GameObject equipFocus;
    public UnityEngine.GameObject equipStamina;
    public UnityEngine.GameObject equipRegen;
    public UnityEngine.GameObject equipAgility;
    public UnityEngine.GameObject equipArmor;
    public UnityEngine.GameObject equipResistance;
    public UnityEngine.GameObject equipAttributes;
    public UnityEngine.GameObject saveAttributesButton;
    public UnityEngine.GameObject Helm;
    public UnityEngine.GameObject Chest;
    public UnityEngine.GameObject Legs;
    public UnityEngine.GameObject Shield;
    public UnityEngine.GameObject Ring;
    public UnityEngine.GameObject Belt;
    public UnityEngine.GameObject Boots;
    public UnityEngine.GameObject Weapon;
    public UnityEngine.Canvas Canvas_Helm;
    public UnityEngine.Canvas Canvas_Chest;
    public UnityEngine.Canvas Canvas_Legs;
    public UnityEngine.Canvas Canvas_Shield;
    public UnityEngine.Canvas Canvas_Ring;
    public UnityEngine.Canvas Canvas_Belt;
    public UnityEngine.Canvas Canvas_Boots;
    public UnityEngine.Canvas Canvas_Weapon;
    /// <summary>
    /// Twelve inventory objects and twelve inventory canvases are held as separate fields rather
    /// than arrays, so code that walks all slots has to name each one.
    /// </summary>
    public UnityEngine.GameObject Inventory1;
    public UnityEngine.GameObject Inventory2;
    public UnityEngine.GameObject Inventory3;
    public UnityEngine.GameObject Inventory4;
    public UnityEngine.GameObject Inventory5;
    public UnityEngine.GameObject Inventory6;
    public UnityEngine.GameObject Inventory7;
    public UnityEngine.GameObject Inventory8;
    public UnityEngine.GameObject Inventory9;
    public UnityEngine.GameObject Inventory10;
    public UnityEngine.GameObject Inventory11;
    public UnityEngine.GameObject Inventory12;
    public UnityEngine.Canvas Canvas_Inventory1;
    public UnityEngine.Canvas Canvas_Inventory2;
    public UnityEngine.Canvas Canvas_Inventory3;
    public UnityEngine.Canvas Canvas_Inventory4;
    public UnityEngine.Canvas Canvas_Inventory5;
    public UnityEngine.Canvas Canvas_Inventory6;
    public UnityEngine.Canvas Canvas_Inventory7;
    public UnityEngine.Canvas Canvas_Inventory8;
    public UnityEngine.Canvas Canvas_Inventory9;
    public UnityEngine.Canvas Canvas_Inventory10;
    public UnityEngine.Canvas Canvas_Inventory11;
    public UnityEngine.Canvas Canvas_Inventory12;
    public UnityEngine.GameObject RandomWhite;
    public UnityEngine.GameObject RandomGreen;
    public UnityEngine.Canvas Canvas_RandomWhite;
    public UnityEngine.Canvas Canvas_RandomGreen;
    /// <summary>
    /// Public doubles are serialized, so a value entered in the Inspector replaces the default of 0
    /// when the scene loads. A double holds whole numbers exactly up to 2^53, so counts stay exact
    /// well past any plausible stat value.
    /// </summary>
    public double pointsleft;
    public double attributes;
    /// <summary>
    /// These two are private and not serialized, so each load starts them at 0 whatever the
    /// Inspector shows.
    /// </summary>
    private double level;
    private double coinsforupgrade;
    public double strength;
    public double intellect;
    public double dexterity;
    public double focus;
    public double stamina;
    public double regen;
    public double agility;
    public double armor;
    public double resistance;
    /// <summary>
    /// The temp fields are stored apart from the fields above. Writing one does not change its
    /// counterpart, so any copy between them has to be done explicitly.
    /// </summary>
    public double tempstrength;
    public double tempintellect;
    public double tempdexterity;
    public double tempfocus;
    public double tempstamina;
    public double tempregen;
    public double tempagility;
    public double temparmor;
    public double tempresistance;
    public UnityEngine.UI.Button rewardedVideo;
    public UnityEngine.UI.Button rewardedVideo2;
    public UnityEngine.UI.Button rewardedVideo3;
    public UnityEngine.UI.Text rewardedVideo2text;
    public UnityEngine.GameObject NewCharacterName;
    /// <summary>
    /// Private strings default to null, not the empty string. An == comparison with any text
    /// returns false, but member calls such as Length throw until the field is assigned.
    /// </summary>
    private string itemsale;
    private string itempurchase;
    /// <summary>
    /// Private and not serialized, so it is 0 on each load until code sets it.
    /// </summary>
    private double itembought;
    public UnityEngine.GameObject CoinsInShop;
    public UnityEngine.GameObject CoinsInArena;
    public UnityEngine.GameObject Score;
    public UnityEngine.GameObject PotionsInShop;
    public UnityEngine.GameObject Defense1;
    public UnityEngine.GameObject Defense2;
    /// <summary>
    /// Ten GameObject fields named by ordinal are kept as separate fields rather than an array, so
    /// code touching all ten must reference each one.
    /// </summary>
    public UnityEngine.GameObject first;
    public UnityEngine.GameObject second;
    public UnityEngine.GameObject third;
    public UnityEngine.GameObject fourth;
    public UnityEngine.GameObject fifth;
    public UnityEngine.GameObject sixth;
    public UnityEngine.GameObject seventh;
    public UnityEngine.GameObject eighth;
    public UnityEngine.GameObject ninth;
    public UnityEngine.GameObject tenth;
    /// <summary>
    /// Five separate image objects, one per sheet, are held here. Changing one does not update the
    /// others.
    /// </summary>
    public UnityEngine.GameObject Character_Image_Character_Sheet;
    public UnityEngine.GameObject Character_Image_Equipment_Sheet;
    public UnityEngine.GameObject Character_Image_Money_Sheet;
    public UnityEngine.GameObject Character_Image_Arena_Sheet;
    public UnityEngine.GameObject Character_Image_Ranked_Sheet;
    public UnityEngine.GameObject Just_Registered_Image_Selected;
    public UnityEngine.GameObject FirstCharacterName;
    /// <summary>
    /// Private and not serialized, so it is null until assigned.
    /// </summary>
    private string character;
    /// <summary>
    /// Public Button, serialized and assigned in the Inspector like the other UI references.
    /// </summary>
    public UnityEngine.UI.Button TSL_Button;
}
