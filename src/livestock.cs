using UnityEngine;

/// <summary>
/// One livestock type's tuning: prices, market impact and percent chances for breeding, feeding and
/// offspring type. GameCode reads it as regular, plus and max at index 0-2.
/// </summary>
[System.Serializable]
public class livestock
{

    public int status;
    /// <summary>
    /// Working breed chance used by breed rolls; reset to baseBreedChance after each purchase,
    /// placement or birth.
    /// </summary>
    public int breedChance;
    public int purchaseCost;
    public int sellCost;
    public float popPercent;
    public int feedChance;
    public int baseBreedChance;
    /// <summary>
    /// Together with maxChance, this must not exceed 100, or the regular band goes negative.
    /// </summary>
    public int plusChance;
    public int maxChance;

}
