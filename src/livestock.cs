using UnityEngine;

/// <summary>
/// Each asset made from this menu entry defines one animal type.
/// One livestock type's tuning: prices, market impact and percent chances for breeding, feeding and
/// offspring type. GameCode reads it as regular, plus and max at index 0-2.
/// </summary>
[System.Serializable]
[CreateAssetMenu(menuName = "Livestock",fileName ="Livestock Data")]
public class livestock : ScriptableObject
{
    public string lsName;
    public int baseBreedChance;
    /// <summary>
    /// Working breed chance; reset to baseBreedChance after each purchase, placement or birth.
    /// Breed rolls use the stall's own chance in GameCode.barnPercent instead.
    /// </summary>
    public int breedChance;
    public int feedChance;
    public int purchaseCost;
    public int sellCost;
    /// <summary>
    /// Together with maxChance, this must not exceed 100, or the regular band goes negative.
    /// </summary>
    public int plusChance;
    public int maxChance;
    public int twinChance;
    public int status;
    public float popPercent;
}
