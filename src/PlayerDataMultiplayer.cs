/*
 * Serializable multiplayer profile: the nickname and whether it was asked, the chosen ship,
 * submarine, area and tier, one-time flags, and current and previous XP.
 */
using UnityEngine;
using System;


[Serializable]
public class PlayerDataMultiplayer
{

    public bool playerNickNameAsked;
    public string playerNickName;
    public VesselClass chosenShip;
    public VesselClass chosenSubmarine;
    public GameArea chosenGameArea;
    public int tierNo;
    public bool playerWarnedAboutCampaign;
    public bool kingRichardGifted;
    public int playerXP;
    public int prevPlayerXP;
}
