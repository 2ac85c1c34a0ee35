using UnityEngine;

/// <summary>
/// Global state shared across scenes. startGame gates every gameplay loop in the level controller.
/// </summary>
public partial class Variables {

    //for game1 "finding numbers" level and for passing score throw the scene
    public static int sumMoney = 0;

    //for game 1
    public static bool combo1, combo2, combo3, combo4, combo5 = false;
}
