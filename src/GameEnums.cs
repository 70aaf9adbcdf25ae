/*
 * Gathers string keys as static fields so callers share one spelling of each. Field names differ
 * from the key text: Truck2unlocked holds "bike1data1".
 */
using UnityEngine;

public static class GameEnums
{
    
    public static string Score = "Scoredata";
    public static string Truck2unlocked = "bike1data1";
    public static string Truck3unlocked = "bike2data1";
    public static string Truck4unlocked = "bike3data1";
    public static string Truck5unlocked = "bike4data1";
    public static string TotalUnlockedLevs = "allleveldata";
    public static string gplusclicked = "gplus";
}
