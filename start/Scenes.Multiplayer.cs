// The host's part: the multiplayer parts of the scenes (the menu's multiplayer screens and the
// multiplayer maps), which the menu and battle builders call.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// The multiplayer ranks and the XP that ends each, as the menu's inspector holds them.
	static readonly string[] Ranks = { "Ensign", "Lieutenant", "Lieutenant Commander", "Commander", "Captain", "Commodore", "Rear Admiral", "Vice Admiral", "Admiral", "Fleet Admiral" };

	static void MultiplayerMenu(MainMenuControl m)
	{
		m.progressionRanks = Ranks;
		m.progressionXps = new int[Ranks.Length];
		for (int i = 0; i < Ranks.Length; i++)
		{
			m.progressionXps[i] = 100 * (i + 1) * (i + 2) / 2;
		}
		// The picker's fixed vessel buttons, the store's classes by tier: all of a tier, its ships, its
		// submarines, each list in its own row.
		List<GameObject>[][] lists =
		{
			new[] { m.tier1VesselButtons, m.tier1ShipButtons, m.tier1SubmarineButtons },
			new[] { m.tier2VesselButtons, m.tier2ShipButtons, m.tier2SubmarineButtons },
			new[] { m.tier3VesselButtons, m.tier3ShipButtons, m.tier3SubmarineButtons }
		};
		for (int tier = 1; tier <= 3; tier++)
		{
			for (int kind = 0; kind < 3; kind++)
			{
				Transform row = new GameObject("MPVesselRow" + tier + "_" + kind).transform;
				foreach (VesselParameters p in m.vesselParameters)
				{
					bool submarine = p.vesselClass < VesselClass.FlowerClass;
					if (p.tierNo == tier && (kind == 0 || (kind == 2) == submarine))
					{
						GameObject button = SceneObjects.Create("MPVesselButton_" + p.vesselClass, go =>
						{
							go.transform.SetParent(row, false);
							go.GetComponent<MPVesselIconButtonScript>().vesselClass = p.vesselClass;
							go.GetComponent<MPVesselIconButtonScript>().vesselIconGameObject = go;
						}, typeof(MPVesselIconButtonScript), typeof(BoxCollider));
						lists[tier - 1][kind].Add(button);
					}
				}
			}
		}
		// The multiplayer screen, the wait for a room and the oil notice start hidden.
		m.multiplayerSelectionScreen = Hidden("MultiplayerSelectionScreen");
		m.mpRoomJoinWaitingScreen = Hidden("MPRoomJoinWaitingScreen");
		m.NotEnoughOilInfo = Hidden("NotEnoughOilInfo");
		m.mpScrollHolder.DividerPrefab = EngineHost.CreatePrefab("IconDivider");
		m.mpScrollHolder.DividerPrefab.AddComponent<IconDivider>();
		// The nickname popup's label is its input's label.
		m.nickNameAskFromUserLabel = new GameObject("NickNameLabel").AddComponent<UILabel>();
		m.nickNameAskFromUserInput = new GameObject("NickNameInput").AddComponent<UIInput>();
		m.nickNameAskFromUserInput.label = m.nickNameAskFromUserLabel;
	}

	// A multiplayer map: the waiting screen lists up to eight players on its name rows; the HUD slides
	// in on its curve when the first vessel deploys.
	static void BuildMultiplayer()
	{
		GameManager hud = GameManager.manager;
		hud.waitingScreenPlayerNameHolder = Points(hud.mpWaitingScreenGO, "PlayerNames", 1, 0f)[0];
		hud.waitingScreenPlayerNames = new UILabel[8];
		for (int i = 0; i < 8; i++)
		{
			hud.waitingScreenPlayerNames[i] = Points(hud.waitingScreenPlayerNameHolder.gameObject, "PlayerName", 1, 0f)[0].gameObject.AddComponent<UILabel>();
			hud.waitingScreenPlayerNames[i].transform.localPosition = new Vector3(0f, -40f * i, 0f);
		}
	}
}
