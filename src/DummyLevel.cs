/*
 * Finishes a level and persists the result. MissionCompleted reads the current level from the
 * shared PlayerDataHolder singleton, grants story rewards and tutorial flags or moves a non-story
 * level into history, then saves and returns to the Menu scene. Start creates the holder from a
 * prefab and loads saved data when none exists yet, which lets this scene run on its own. When
 * GuiSystem is set, OnGUI shows debug buttons that save or alter the fleet through tempGO, which
 * only Start assigns.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.SceneManagement;




public class DummyLevel : MonoBehaviour
{
	[Header("DebugVar")]
	public bool GuiSystem;
	public GameObject PlayerDataHolderPrefab;
	public GameObject tempGO;
	
	
	//====================================================================================================
	//====================================================================================================
	
	public void MissionCompleted()
	{
		// ActiveLevel is the same object held in the player data lists, so the reference-based
		// Remove further down finds it.
		GameLevelData ActiveLevel = PlayerDataHolder.holder.playerData.currentlyPlayingLevel;
		
		PlayerDataHolder.holder.playerData.lastCompletedLevel = ActiveLevel;
		
		if(ActiveLevel.levelType == LevelType.StoryMission)
		{
			// Reaching progress 14 adds two new vessels to the owned list, each starting at health
			// 100.
			if(PlayerDataHolder.holder.playerData.playerProgress==14)
			{
				VesselData tempRef1_Vessel = new VesselData ();
				tempRef1_Vessel.vesselClass = VesselClass.TenchClass;
				tempRef1_Vessel.vesselHealth = 100;
				PlayerDataHolder.holder.playerData.vesselsPlayerHasBought.Add (tempRef1_Vessel);
				
				
				VesselData tempRef1_Vessel2 = new VesselData ();
				tempRef1_Vessel2.vesselClass = VesselClass.FlowerClass;
				tempRef1_Vessel2.vesselHealth = 100;
				PlayerDataHolder.holder.playerData.vesselsPlayerHasBought.Add (tempRef1_Vessel2);
			}
			if(PlayerDataHolder.holder.playerData.playerProgress==15)
			{
				StratLocData tempRef1_Str = new StratLocData ();
				tempRef1_Str.stratLocId=1;
				// The tribute time is set one hour (3600 seconds) before now.
				tempRef1_Str.lastTribunetime = DateTime.Now.Subtract(System.TimeSpan.FromSeconds(3600.0f));
				
				PlayerDataHolder.holder.playerData.playerStratLocs.Add(tempRef1_Str);
			}
			// The two else-if branches below belong only to this progress-16 test. Because the
			// tested values differ, each progress value runs at most one of the 16, 9 and 8
			// blocks.
			if(PlayerDataHolder.holder.playerData.playerProgress==16)
			{
				OilFieldData tempRef_oil1 = new OilFieldData();
				tempRef_oil1.oilFieldId=101;
				tempRef_oil1.lastTribunetime=DateTime.Now.Subtract(System.TimeSpan.FromSeconds(3600.0f));
				PlayerDataHolder.holder.playerData.playerOilFields.Add(tempRef_oil1);
			}
			else if(PlayerDataHolder.holder.playerData.playerProgress==9)
			{
				// Backdates the tutorial oil field's tribute time by one hour, in the same way as
				// the new holdings above.
				PlayerDataHolder.holder.playerData.tuteOilField.lastTribunetime=DateTime.Now - new TimeSpan(1, 0, 0);
			}
			else if(PlayerDataHolder.holder.playerData.playerProgress==8)
			{
				PlayerDataHolder.holder.playerData.tuteStratLoc.lastTribunetime=DateTime.Now - new TimeSpan(1, 0, 0);
			}
			// Progress 10 to 14 inclusive sets the tutorial flag that matches the level variant.
			// Any variant outside 10 to 14 sets nothing. Progress 14 also receives the vessels
			// granted above.
			if(PlayerDataHolder.holder.playerData.playerProgress>=10 && PlayerDataHolder.holder.playerData.playerProgress<=14)
			{
				switch(PlayerDataHolder.holder.playerData.currentlyPlayingLevel.variant)
				{
				case 10:
					PlayerDataHolder.holder.playerData.tutedefendOilFiled=true;
					break;
				case 11:
					PlayerDataHolder.holder.playerData.tuteConvoyAmbush=true;
					break;
				case 12:
					PlayerDataHolder.holder.playerData.tuteConvoyEscort=true;
					break;
				case 13:
					PlayerDataHolder.holder.playerData.tuteTreasureHuntMission=true;
					break;
				case 14:
					PlayerDataHolder.holder.playerData.tuteBreakOutMission=true;
					break;
				}
			}
		}
		else
		{
			// Non-story levels are first recorded in history and then dropped from the current
			// level list.
			UpdateHistoricLevelsData(ActiveLevel);
			PlayerDataHolder.holder.playerData.currentLevelsData.Remove(ActiveLevel);
		}
		// Incremented before saving, so the written file includes this completion.
		PlayerDataHolder.holder.playerData.playCount ++;
		
		// Saving must come before the scene change so the updated data is on disk first.
		SavePlayerData ();
		
		HomeButtonClicked ();
	}
	
	//====================================================================================================
	//====================================================================================================


	void Start()
	{
		// Instance PlayerDataHolder --- Need for initial GameScene load
		if(PlayerDataHolder.holder == null)
		{
			// tempGO is set only here. The debug fleet methods depend on it.
			tempGO = Instantiate(PlayerDataHolderPrefab, Vector3.zero, Quaternion.identity);
			
			// The new holder loads saved data straight away so later code in this scene can read
			// the player data.
			tempGO.GetComponent<PlayerDataHolder>().LoadPlayerData();
		}
	}

	
	//====================================================================================================
	//====================================================================================================
	
	public void HomeButtonClicked()
	{
		SceneManager.LoadScene ("Menu");
	}
	
	//====================================================================================================
	//====================================================================================================


	void OnGUI()
	{
		if(GuiSystem)
		{
			// The debug buttons are stacked 40 pixels apart down the left edge.
			if (GUI.Button (new Rect (0,40,200,30), "Save Player Data")) 
				SavePlayerData();


			if (GUI.Button (new Rect (0,80,200,30), "Randomly Distroy Ship")) 
				RandomlyDestroyShip ();

			if (GUI.Button (new Rect (0,120,200,30), "Randomly Reduce Heath")) 
				RandomlyReduceHealth ();
		}
	}
	

	//===================================================================================================
	//===================================================================================================

	void UpdateHistoricLevelsData(GameLevelData GLD)
	{
		// The count is taken once before the loop. The loop breaks right after the removal, so the
		// shifted indices are never used.
		int DataHistoricItemsCount = PlayerDataHolder.holder.playerData.historicLevelsData.Count;
		
		// This is an alias of the stored list, not a copy, so changes go directly into the player
		// data.
		List<GameLevelData> TempHistoricDataList = PlayerDataHolder.holder.playerData.historicLevelsData;
		for(int i=0;i<DataHistoricItemsCount;i++)
		{
			// A match needs both the same stratLocId and the same levelType. Only the first match
			// is replaced.
			if(TempHistoricDataList[i].stratLocId==GLD.stratLocId && TempHistoricDataList[i].levelType==GLD.levelType)
			{
				TempHistoricDataList.Remove(TempHistoricDataList[i]);
				break;
			}
		}
		
		// The new entry is always appended, so the most recent completion ends up last. For
		// example, [A, B] with B replaced by B' becomes [A, B'].
		TempHistoricDataList.Add(GLD);
	}
	
	//===================================================================================================
	//===================================================================================================

	
	//===================================================================================================
	//===================================================================================================
	
	void RandomlyDestroyShip ()
	{
		int FleetCount = tempGO.GetComponent<PlayerDataHolder>().playerData.playerFleetForLevel.Count;
		// The integer overload of Random.Range excludes its maximum, so the index runs from 0 to
		// FleetCount-1.
		int VesselIndex = UnityEngine.Random.Range (0, FleetCount);
		tempGO.GetComponent<PlayerDataHolder>().playerData.playerFleetForLevel.Remove (tempGO.GetComponent<PlayerDataHolder>().playerData.playerFleetForLevel[VesselIndex]);
	}
	
	//===================================================================================================
	//===================================================================================================

	
	//===================================================================================================
	//===================================================================================================
	
	void RandomlyReduceHealth ()
	{
		int FleetCount = tempGO.GetComponent<PlayerDataHolder>().playerData.playerFleetForLevel.Count;
		int VesselIndex = UnityEngine.Random.Range (0, FleetCount);
		
		// Each press halves the health of the chosen vessel, for example 100 to 50 to 25.
		tempGO.GetComponent<PlayerDataHolder>().playerData.playerFleetForLevel [VesselIndex].vesselHealth = tempGO.GetComponent<PlayerDataHolder>().playerData.playerFleetForLevel [VesselIndex].vesselHealth / 2f;
	}	

	//===================================================================================================
	//===================================================================================================

	
	//====================================================================================================
	//====================================================================================================
	
	public void SavePlayerData()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create replaces any existing save file at this path.
		FileStream filem = File.Create (Application.persistentDataPath + "/PlayerDataInfo.dat");
		bf.Serialize (filem, PlayerDataHolder.holder.playerData);
		// Closing the stream flushes the serialized bytes to disk.
		filem.Close ();
	}
	//====================================================================================================
	//====================================================================================================

}
