/*
 * Snapshot of game progress built from a GameCode instance so it can be written out by binary
 * serialization. The constructor copies each field across, and nothing here reads or changes them
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// BinaryFormatter rejects types that are not marked serializable.
/// </summary>
[System.Serializable]
public class SaveData
{
    public int gameMoney;
    public int gameDate;
    public int gameTime;
    public int gameTimeMinutes;
    /// <summary>
    /// Field initializers run first, so this default and the new lists below are always overwritten
    /// by the sole constructor with GameCode's values.
    /// </summary>
    public float population = 8.0f;
    public int stamina;
    public List<int> barn = new List<int>();
    public List<int> barnWorking = new List<int>();
    public List<int> barnPercent = new List<int>();
    public int livestockCount;
    public int barnOwnedCount;
    public int cowRegCount;
    public int cowPlusCount;
    public int cowMaxCount;
    public int stall1BreedTimer;
    public int stall2BreedTimer;
    public int stall3BreedTimer;
    public int stall4BreedTimer;
    public int stall5BreedTimer;

    public SaveData(GameCode gamecode)
    {
        gameMoney = gamecode.gameMoney;
        gameDate = gamecode.gameDate;
        gameTime = gamecode.gameTime;
        gameTimeMinutes = gamecode.gameTimeMinutes;
        population = gamecode.population;
        stamina = gamecode.stamina;
        // Only the list references are assigned, so these are the same list objects GameCode
        // holds, not copies.
        barn = gamecode.barn;
        barnWorking = gamecode.barnWorking;
        barnPercent = gamecode.barnPercent;
        livestockCount = gamecode.livestockCount;
        barnOwnedCount = gamecode.barnOwnedCount;
        cowRegCount = gamecode.cowRegCount;
        cowPlusCount = gamecode.cowPlusCount;
        cowMaxCount = gamecode.cowMaxCount;
        stall1BreedTimer = gamecode.stall1BreedTimer;
        stall2BreedTimer = gamecode.stall2BreedTimer;
        stall3BreedTimer = gamecode.stall3BreedTimer;
        stall4BreedTimer = gamecode.stall4BreedTimer;
        stall5BreedTimer = gamecode.stall5BreedTimer;
    }
}
