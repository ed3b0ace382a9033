using UnityEngine;

/// <summary>
/// Each asset made from this menu entry defines one animal type.
/// </summary>
[CreateAssetMenu(menuName = "Livestock",fileName ="Livestock Data")]
public class livestock : ScriptableObject
{
    public string lsName;
    public int baseBreedChance;
    public int breedChance;
    public int feedChance;
    public int purchaseCost;
    public int sellCost;
    public int plusChance;
    public int maxChance;
    public int twinChance;
    public int status;
    public float popPercent;
}
