/*
 * Builds and refreshes the main menu's map and shop icons and handles several menu button taps on
 * the partial MainMenuControl, working from the shared playerData, the stratLocParameters,
 * vesselParameters and oilFieldsParameters tables and the pooled icon lists. The icon builders
 * reuse existing pooled icons in list order and instantiate a prefab only once the pool runs out,
 * appending each new icon to the pool so later rebuilds can reuse it. Several paths are gated on
 * playerData.playerProgress thresholds, so the same call shows different icons or popups depending
 * on progress. The settings and data helpers return default objects, look up configuration entries
 * by id, and persist setting changes as soon as they are made.
 */
using System.Collections.Generic;
using UnityEngine;

using I2.Loc;

public partial class MainMenuControl : MonoBehaviour
{
    /// <summary>
    /// Picks which vessel button list to show for the given holder. When its class passes the
    /// battle-type speed check, MAHACPMMJLN is cleared and the list comes from the submarine lists
    /// if FBIIIAJJBLK is set, otherwise from the generic vessel lists. When the check fails,
    /// FBIIIAJJBLK is cleared and the ship lists are used if MAHACPMMJLN is set. In every case
    /// GOHEBJPAEHC picks the list, and a value that matches no branch shows nothing.
    /// </summary>
    public void GMBDMMBMBDD(MPVesselHolderScript vesselHolder)
    {
        // The flag cleared in each outer branch is the one for the other category, so only one of
        // MAHACPMMJLN and FBIIIAJJBLK can stay set after this call.
        if (checkIfVesselSpeedIsAccordingToBattleType(vesselHolder.currentVesselClass) == true )
        {
            MAHACPMMJLN = false;
            if(FBIIIAJJBLK == true)
            {
                if(GOHEBJPAEHC == 0)
                {
                    ShowVesselButtonList(tier1SubmarineButtons);
                } else if (GOHEBJPAEHC == 8)
                {
                    ShowVesselButtonList(tier2SubmarineButtons);
                } else if (GOHEBJPAEHC == 8)
                {
                    ShowVesselButtonList(tier3SubmarineButtons);
                }
             } else if (GOHEBJPAEHC == 0)
            {
                ShowVesselButtonList(tier1VesselButtons);
            }
            else if (GOHEBJPAEHC == 1)
            {
                ShowVesselButtonList(tier2VesselButtons);
            }
            else if (GOHEBJPAEHC == 5)
            {
                ShowVesselButtonList(tier3VesselButtons);
            }
        } else
        {
            FBIIIAJJBLK = false;
            if (MAHACPMMJLN == true)
            {
                if (GOHEBJPAEHC == 1)
                {
                    ShowVesselButtonList(tier1ShipButtons);
                } else if (GOHEBJPAEHC == 3)
                {
                    ShowVesselButtonList(tier2ShipButtons);
                } else if (GOHEBJPAEHC == 2)
                {
                    ShowVesselButtonList(tier3ShipButtons);
                }
            } else if (GOHEBJPAEHC == 1)
            {
                ShowVesselButtonList(tier1VesselButtons);
            }
            else if (GOHEBJPAEHC == 0)
            {
                ShowVesselButtonList(tier2VesselButtons);
            }
            else if (GOHEBJPAEHC == 1)
            {
                ShowVesselButtonList(tier3VesselButtons);
            }
        }
    }

    /// <summary>
    /// Steps the UI language back one place in the language list, wrapping from the first entry to
    /// the last, and shows the new name in currentLangugae.
    /// </summary>
    public void LanguageChangeLeftButtonClick()
    {
        // The language list is loaded lazily on first use and cached in DEBBKHLACLO for later
        // taps.
        if( DEBBKHLACLO == null )
        {
            DEBBKHLACLO = LocalizationManager.GetAllLanguages(true);
        }
        if( DEBBKHLACLO != null )
        {
            string selectedLanguage = LocalizationManager.CurrentLanguage;

            int languageCount = DEBBKHLACLO.Count;
            // -10 marks "current language not in the list"; the loop overwrites it only on an
            // exact match.
            int languageIndex = -10;
            for(int i = 0; i<languageCount; ++i)
            {
                if(selectedLanguage.Equals(DEBBKHLACLO[i]) == true)
                {
                    languageIndex = i;
                    break;
                }
            }
            // If the current language is not in the list the method returns here, which also skips
            // the one-time toast at the end.
            if(languageIndex == -10)
            {
                return;
            }
            // Example with list [A, B, C] and current A: index 0 becomes -1, which wraps to 3 - 1
            // = 2, selecting C.
            --languageIndex;
            if(languageIndex < 0)
            {
                languageIndex = languageCount - 1;
            }


            // The switch happens only when the target language is available; otherwise the current
            // language and label stay unchanged.
            if ( LocalizationManager.HasLanguage( DEBBKHLACLO[languageIndex], true, true, true ) == true )
            {
                LocalizationManager.CurrentLanguage = DEBBKHLACLO[languageIndex];
                currentLangugae.text = DEBBKHLACLO[languageIndex];
                // Writing 0 to this preference records that the player made an explicit choice,
                // and Save flushes it to storage right away.
                PlayerPrefs.SetInt( "LanguageDefaultedToEnglish", 0 );
                PlayerPrefs.Save();
            }

        }

        // getChangedFirst is cleared before the toast, so the recommendation is shown at most once
        // per time the flag is set.
        if( getChangedFirst == true )
        {
            getChangedFirst = false;
            PluginManager.manager.ShowToastMessage( "ENGLISH LANGUAGE IS RECOMMENDED FOR THE GAME" );
        }
    }

    /// <summary>
    /// Handles a tap on a multiplayer room entry: it resets the two selection fields, then joins
    /// only if the player has enough oil for the entry cost.
    /// </summary>
    public void JoinRoomTapped( RoomInfo room )
    {
        BGKLHMHCHCK = false;
        NLNKAJGOAMG = -1;

        // Strictly greater, so a player whose oil exactly equals costEnter may join.
        if( costEnter > playerData.oil )
        {
            // When oil is short, the notice is shown and the room list hidden, and no join request
            // is sent.
            NGUITools.SetActive( NotEnoughOilInfo, true );
            NGUITools.SetActive( roomsHolder, false );
            return;
        }
        // The wait screen goes up before JoinRoom is called, so it is already visible whatever
        // JoinRoom then does.
        ToggleMPRoomJoiningWaitScreen( true );
        MultiplayerManager.manager.JoinRoom( room );
    }

    /// <summary>
    /// Flips the friendly-fire setting, switches the sprite to match the new value, and saves the
    /// settings at once.
    /// </summary>
    public void friendlyFireButton()
    {

        if ( gameplaySettingData.friendlyFire == true )
        {
            gameplaySettingData.friendlyFire = false;
            friendlyFireSprite.spriteName = "switch_off";
        } else

        {
            gameplaySettingData.friendlyFire = true;
            friendlyFireSprite.spriteName = "switch_on";
         }
        SaveGameplaySettings();
    }

    /// <summary>
    /// Returns a fresh settings object with recoil, target snapping and audio on, and friendly fire
    /// and direct submarine control off; each call makes a new instance.
    /// </summary>
    public GameplaySettings GetDefaultGamePlaySettingsData()
    {
        GameplaySettings temp = new GameplaySettings();

        temp.deckGunFiringRecoil = true;
        temp.deckGunTargetSnapping = true;
        temp.friendlyFire = false;
        temp.directSubmarineControl = false;
        temp.audioOn = true;
        return temp;
    }

    /// <summary>
    /// Looks up the level parameters for a strategic location id and level type, returning the
    /// first level of that type under the first matching location, or null when either is absent.
    /// </summary>
    LevelParameters BLAELKEGKII( int stratLocId, LevelType levelType )
    {
        int stratLocCount = stratLocParameters.Length;
        int levelCount = 0;

        for(int i=0;i< stratLocCount;++ i)
        {
            if( stratLocParameters[i].stratLocId == stratLocId)
            {
                levelCount = stratLocParameters[i].levelParameters.Count;
                for (int j = 0; j < levelCount; ++j)
                {
                    if (stratLocParameters[i].levelParameters[j].levelType == levelType)
                    {
                        return stratLocParameters[i].levelParameters[j];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Rebuilds the vessel purchase scroll list. Vessels the player can buy are shown first as
    /// unlocked icons. Entries from vesselParameters for which CheckIfVesselIsLocked returns false
    /// follow, each shown with the lock sprite. Pooled icons in listOfVesselIconForCanBuy are
    /// reused in order, and prefabs are instantiated and added to the pool once it runs out.
    /// </summary>
    void IOCKBDIEAGH( Vector3 position )
    {
        bool showAvailableOnly = false;
        int iconIndex = 0;
        int vesselParameterCount = vesselParameters.Length;
        // reusableIconCount counts the pool entries still free to reuse in this call and iconIndex
        // points at the next one. Example: with 3 pooled icons and 5 buyable vessels, 3 are reused
        // and 2 are instantiated, and the pool grows to 5.
        int reusableIconCount = listOfVesselIconForCanBuy.Count;
        int canBuyCount = playerData.vesselsPlayerCanBuy.Count;
        // The scroll container is emptied first, so only icons added during this call are arranged
        // at the end.
        VesselsCanbuyScrollHolder.ScrollHolderContainer.Clear();
        // buttonIndex runs across both passes, so the locked icons are numbered on from the last
        // buyable one.
        int buttonIndex = 0;
        // At exactly progress 16, the locked pass also applies the battle-type speed check.
        if (playerData.playerProgress == 16)
        {
            showAvailableOnly = true;
        }

        for (int i = 0; i < canBuyCount; ++i)
        {
            if (reusableIconCount > 0)
            {
                listOfVesselIconForCanBuy[iconIndex].vesselClass = playerData.vesselsPlayerCanBuy[i];
                listOfVesselIconForCanBuy[iconIndex].vesselIcon.spriteName = "Icon_" + playerData.vesselsPlayerCanBuy[i].ToString();
                listOfVesselIconForCanBuy[iconIndex].cost.text = GetVesselParameters(playerData.vesselsPlayerCanBuy[i]).buyCost.ToString();
                listOfVesselIconForCanBuy[iconIndex].buttonType = InfoButtonType.buyVessel;
                listOfVesselIconForCanBuy[iconIndex].lockSprite.enabled = false;
                listOfVesselIconForCanBuy[iconIndex].isLock = false;
                listOfVesselIconForCanBuy[iconIndex].UnlockSprite.enabled = true;
                listOfVesselIconForCanBuy[iconIndex].index = buttonIndex;
                buttonIndex++;
                int tierNo = GetVesselParameters(playerData.vesselsPlayerCanBuy[i]).tierNo;
                // Tier bar width is 51 for tier 1 and 102 for tier 2, and any other tier number
                // gets 153.
                if (tierNo == 1)
                {
                    listOfVesselIconForCanBuy[iconIndex].tierSprite.width = 51;
                }
                else if (tierNo == 2)
                {
                    listOfVesselIconForCanBuy[iconIndex].tierSprite.width = 102;
                }
                else
                {
                    listOfVesselIconForCanBuy[iconIndex].tierSprite.width = 153;
                }
                VesselsCanbuyScrollHolder.ScrollHolderContainer.Add(listOfVesselIconForCanBuy[iconIndex].vesselCanBuyGameObject);

                --reusableIconCount;
                ++iconIndex;
            }
            else
            {
                GameObject iconObject = GameObject.Instantiate(vesselIconPlayerCanBuyPrefab, Vector3.zero, Quaternion.identity);
                VesselCanBuyButtonScript iconScript = iconObject.GetComponent<VesselCanBuyButtonScript>();
                iconScript.cost.text = GetVesselParameters(playerData.vesselsPlayerCanBuy[i]).buyCost.ToString();
                iconScript.vesselIcon.spriteName = "Icon_" + playerData.vesselsPlayerCanBuy[i].ToString();
                iconScript.vesselClass = playerData.vesselsPlayerCanBuy[i];
                iconScript.buttonType = InfoButtonType.buyVessel;
                iconScript.lockSprite.enabled = false;
                iconScript.isLock = false;
                iconScript.UnlockSprite.enabled = true;
                iconScript.index = buttonIndex;
                buttonIndex++;
                int tierNo = GetVesselParameters(playerData.vesselsPlayerCanBuy[i]).tierNo;
                if (tierNo == 1)
                {
                    iconScript.tierSprite.width = 51;
                }
                else if (tierNo == 2)
                {
                    iconScript.tierSprite.width = 102;
                }
                else
                {
                    iconScript.tierSprite.width = 153;
                }

                iconObject.transform.parent = vesselIconPlayerCanBuyContainer.transform;
                iconObject.transform.localScale = Vector3.one;

                // New icons join the pool so the next rebuild can reuse them instead of
                // instantiating again.
                listOfVesselIconForCanBuy.Add(iconScript);

                VesselsCanbuyScrollHolder.ScrollHolderContainer.Add(iconObject);
            }
        }

        // Same icon setup as above, except these entries show the lock sprite and have isLock set.
        if (showAvailableOnly == true)
        {
            for (int i = 0; i < vesselParameterCount; ++i)
            {
                if (CheckIfVesselIsLocked(vesselParameters[i].vesselClass) == false)
                {
                    if (checkIfVesselSpeedIsAccordingToBattleType(vesselParameters[i].vesselClass) == true)
                    {
                        if (reusableIconCount > 0)
                        {
                            listOfVesselIconForCanBuy[iconIndex].vesselClass = vesselParameters[i].vesselClass;
                            listOfVesselIconForCanBuy[iconIndex].vesselIcon.spriteName = "Icon_" + vesselParameters[i].vesselClass.ToString();
                            listOfVesselIconForCanBuy[iconIndex].cost.text = GetVesselParameters(vesselParameters[i].vesselClass).buyCost.ToString();
                            listOfVesselIconForCanBuy[iconIndex].buttonType = InfoButtonType.buyVessel;
                            listOfVesselIconForCanBuy[iconIndex].lockSprite.enabled = true;
                            listOfVesselIconForCanBuy[iconIndex].isLock = true;
                            listOfVesselIconForCanBuy[iconIndex].UnlockSprite.enabled = false;
                            listOfVesselIconForCanBuy[iconIndex].index = buttonIndex;
                            buttonIndex++;
                            int tierNo = GetVesselParameters(vesselParameters[i].vesselClass).tierNo;
                            if (tierNo == 1)
                            {
                                listOfVesselIconForCanBuy[iconIndex].tierSprite.width = 51;
                            }
                            else if (tierNo == 2)
                            {
                                listOfVesselIconForCanBuy[iconIndex].tierSprite.width = 102;
                            }
                            else
                            {
                                listOfVesselIconForCanBuy[iconIndex].tierSprite.width = 153;
                            }
                            VesselsCanbuyScrollHolder.ScrollHolderContainer.Add(listOfVesselIconForCanBuy[iconIndex].vesselCanBuyGameObject);

                            --reusableIconCount;
                            ++iconIndex;
                        }
                        else
                        {
                            GameObject iconObject = GameObject.Instantiate(vesselIconPlayerCanBuyPrefab, Vector3.zero, Quaternion.identity);
                            VesselCanBuyButtonScript iconScript = iconObject.GetComponent<VesselCanBuyButtonScript>();
                            // For new locked icons the root object is stored on the script, and
                            // vesselIcon is taken from the sprite on the icon's root object.
                            iconScript.vesselCanBuyGameObject = iconObject;
                            iconScript.vesselIcon = iconObject.transform.GetComponent<UISprite>();
                            iconScript.cost.text = GetVesselParameters(vesselParameters[i].vesselClass).buyCost.ToString();
                            iconScript.vesselIcon.spriteName = "Icon_" + vesselParameters[i].vesselClass.ToString();
                            iconScript.vesselClass = vesselParameters[i].vesselClass;
                            iconScript.buttonType = InfoButtonType.buyVessel;
                            iconScript.lockSprite.enabled = true;
                            iconScript.isLock = true;
                            iconScript.UnlockSprite.enabled = false;
                            iconScript.index = buttonIndex;
                            buttonIndex++;
                            int tierNo = GetVesselParameters(vesselParameters[i].vesselClass).tierNo;
                            if (tierNo == 1)
                            {
                                iconScript.tierSprite.width = 51;
                            }
                            else if (tierNo == 2)
                            {
                                iconScript.tierSprite.width = 102;
                            }
                            else
                            {
                                iconScript.tierSprite.width = 153;
                            }

                            iconObject.transform.parent = vesselIconPlayerCanBuyContainer.transform;
                            iconObject.transform.localScale = Vector3.one;


                            listOfVesselIconForCanBuy.Add(iconScript);

                            VesselsCanbuyScrollHolder.ScrollHolderContainer.Add(iconObject);
                        }
                    }
                }
            }
        }
        else
        {
            // Same as the branch above but without the speed filter, used at any progress other
            // than 16.
            for (int i = 0; i < vesselParameterCount; ++i)
            {
                if (CheckIfVesselIsLocked(vesselParameters[i].vesselClass) == false)
                {
                    if (reusableIconCount > 0)
                    {
                        listOfVesselIconForCanBuy[iconIndex].vesselClass = vesselParameters[i].vesselClass;
                        listOfVesselIconForCanBuy[iconIndex].vesselIcon.spriteName = "Icon_" + vesselParameters[i].vesselClass.ToString();
                        listOfVesselIconForCanBuy[iconIndex].cost.text = GetVesselParameters(vesselParameters[i].vesselClass).buyCost.ToString();
                        listOfVesselIconForCanBuy[iconIndex].buttonType = InfoButtonType.buyVessel;
                        listOfVesselIconForCanBuy[iconIndex].lockSprite.enabled = true;
                        listOfVesselIconForCanBuy[iconIndex].isLock = true;
                        listOfVesselIconForCanBuy[iconIndex].UnlockSprite.enabled = false;
                        listOfVesselIconForCanBuy[iconIndex].index = buttonIndex;
                        buttonIndex++;
                        int tierNo = GetVesselParameters(vesselParameters[i].vesselClass).tierNo;
                        if (tierNo == 1)
                        {
                            listOfVesselIconForCanBuy[iconIndex].tierSprite.width = 51;
                        }
                        else if (tierNo == 2)
                        {
                            listOfVesselIconForCanBuy[iconIndex].tierSprite.width = 102;
                        }
                        else
                        {
                            listOfVesselIconForCanBuy[iconIndex].tierSprite.width = 153;
                        }
                        VesselsCanbuyScrollHolder.ScrollHolderContainer.Add(listOfVesselIconForCanBuy[iconIndex].vesselCanBuyGameObject);

                        --reusableIconCount;
                        ++iconIndex;
                    }
                    else
                    {
                        GameObject iconObject = GameObject.Instantiate(vesselIconPlayerCanBuyPrefab, Vector3.zero, Quaternion.identity);
                        VesselCanBuyButtonScript iconScript = iconObject.GetComponent<VesselCanBuyButtonScript>();
                        iconScript.vesselCanBuyGameObject = iconObject;
                        iconScript.vesselIcon = iconObject.transform.GetComponent<UISprite>();
                        iconScript.cost.text = GetVesselParameters(vesselParameters[i].vesselClass).buyCost.ToString();
                        iconScript.vesselIcon.spriteName = "Icon_" + vesselParameters[i].vesselClass.ToString();
                        iconScript.vesselClass = vesselParameters[i].vesselClass;
                        iconScript.buttonType = InfoButtonType.buyVessel;
                        iconScript.lockSprite.enabled = true;
                        iconScript.isLock = true;
                        iconScript.UnlockSprite.enabled = false;
                        iconScript.index = buttonIndex;
                        buttonIndex++;
                        int tierNo = GetVesselParameters(vesselParameters[i].vesselClass).tierNo;
                        if (tierNo == 1)
                        {
                            iconScript.tierSprite.width = 51;
                        }
                        else if (tierNo == 2)
                        {
                            iconScript.tierSprite.width = 102;
                        }
                        else
                        {
                            iconScript.tierSprite.width = 153;
                        }
                        iconObject.transform.parent = vesselIconPlayerCanBuyContainer.transform;
                        iconObject.transform.localScale = Vector3.one;


                        listOfVesselIconForCanBuy.Add(iconScript);

                        VesselsCanbuyScrollHolder.ScrollHolderContainer.Add(iconObject);
                    }
                }
            }
        }

        // Lays out the container once every icon for this call has been added.
        VesselsCanbuyScrollHolder.ArrangeObject(true);
    }

    /// <summary>
    /// Removes every owned strategic location whose id is not listed in the given string, where the
    /// string holds ids as single decimal digit characters.
    /// </summary>
    void HIHHPOKKBNM( string keptStratLocIds )
    {
        List<int> lostStratLocIds = new List<int>();
        for(int i = 0; i<playerData.playerStratLocs.Count; ++i)
        {
            bool found = false;
            for (int c = 0; c < keptStratLocIds.Length; ++c)
            {
                // Each character is compared with the characters for digits 0 to 9, so only ids 0
                // to 9 can be matched. Example: with "134", owned ids 1, 3 and 4 are kept and an
                // owned id 2 is removed.
                for(int digit =0;digit<10; ++digit)
                {
                    string s = digit.ToString();
                    if (keptStratLocIds[c] == s[0] && digit == playerData.playerStratLocs[i].stratLocId)
                    {
                        found = true;
                        break;
                    }
                }
            }
            if (found == false )
            {
                lostStratLocIds.Add( playerData.playerStratLocs[i].stratLocId );
            }
        }

        // Ids are gathered first and removed in a second loop, so no removal happens inside the
        // loop that indexes playerStratLocs.
        for( int i = 0; i < lostStratLocIds.Count;++ i )
        {
            RemoveIdFromPlayerStratLocs( lostStratLocIds[i] );
        }
    }


    /// <summary>
    /// Places a strategic location icon on the map for each location that is neither in the
    /// reachable list nor under a current DefendStrategicLocation level, then adds the tutorial
    /// location icon depending on progress.
    /// </summary>
    void BBPGJADEHJE()
    {
        int stratLocCount = stratLocParameters.Length;

        List<StratLocParameters> reachableStratLocs = JKMOCFCDLJI();

        bool skip = false;

        for(int i =0;i<stratLocCount;++i)
        {
            // skip is reset per location; a match in either check stops the icon from being
            // created.
            skip = false;
            for (int j = 0; j < reachableStratLocs.Count; ++j)
            {
                if( reachableStratLocs[j].stratLocId == stratLocParameters[i].stratLocId )
                {
                    skip = true;
                }
            }
            if (skip == false )
            {
                for(int k=0;k< playerData.currentLevelsData.Count; ++ k)
                {
                    if( playerData.currentLevelsData[k].stratLocId == stratLocParameters[i].stratLocId
                        && playerData.currentLevelsData[k].levelType == LevelType.DefendStrategicLocation)
                    {
                        skip = true;
                    }
                }
            }
            if(skip == false)
            {
                GameObject iconObject = GameObject.Instantiate(stratLocPerfab, Vector3.zero, Quaternion.identity);
                StratLocIcon icon = iconObject.transform.GetComponent<StratLocIcon>();
                icon.thisTransfom.parent = stratLocContainer;
                // The map location from the parameters becomes the icon's local position under
                // stratLocContainer, with z fixed at 0.
                icon.thisTransfom.localPosition = new Vector3(stratLocParameters[i].stratLocLocationOnMap.x, stratLocParameters[i].stratLocLocationOnMap.y, 0f);
                icon.spriteRenderer.sprite = fort_icon_blueSprite;
                icon.stratlocid = stratLocParameters[i].stratLocId;
                icon.tribuneDuration = stratLocParameters[i].dollarDuration;
                icon.tribuneAmount = stratLocParameters[i].dollarAmount;
                // Icons start blue. Unlocked locations turn white, show a fuel bar when
                // CheckStraLocStatus is false, and are the only ones added to listOfStratLocIcons.
                if (CheckIfStratLocLevelIsUnlocked(stratLocParameters[i].stratLocId) == true)
                {
                    icon.spriteRenderer.sprite = fort_icon_whiteSprite;
                    if(CheckStraLocStatus( stratLocParameters[i].stratLocId ) == false )
                    {
                        icon.fuelbar.thisGameObj.SetActive(true);
                    }
                    listOfStratLocIcons.Add(icon);
                }
            }
        }

        // At exactly progress 8 no tutorial icon is created.
        if( playerData.playerProgress == 8 )
        {
            return;
        }

        // The tutorial icon is kept in iconTutScript but not added to listOfStratLocIcons.
        GameObject tuteIconObject = GameObject.Instantiate(stratLocPerfab, Vector3.zero, Quaternion.identity);
        StratLocIcon tuteIcon = tuteIconObject.transform.GetComponent<StratLocIcon>();
        tuteIcon.thisTransfom.parent = stratLocContainer;
        tuteIcon.thisTransfom.localPosition = new Vector3(TuteStratLocParameter.stratLocLocationOnMap.x, TuteStratLocParameter.stratLocLocationOnMap.y, 0f);
        tuteIcon.spriteRenderer.sprite = fort_icon_blueSprite;
        tuteIcon.stratlocid = TuteStratLocParameter.stratLocId;
        tuteIcon.tribuneDuration = TuteStratLocParameter.dollarDuration;
        tuteIcon.tribuneAmount = TuteStratLocParameter.dollarAmount;
        iconTutScript = tuteIcon;

        // Only past progress 8 does the tutorial icon turn white, show its fuel bar and get stored
        // in DEPGONJNPLN.
        if (playerData.playerProgress > 8)
        {
            tuteIconObject.transform.GetComponent<SpriteRenderer>().sprite = fort_icon_whiteSprite;
            DEPGONJNPLN = tuteIconObject.transform;
            tuteIcon.fuelbar.thisGameObj.SetActive(true);
        }
    }

    /// <summary>
    /// Returns the pixel width of a flag strip for the given flag set: 78 per flag plus 5 between
    /// flags. That gives 78 for one flag, 78*2+5 = 161 for two and 78*3+5*2 = 244 for three. Any
    /// flag value not listed returns 0.
    /// </summary>
    int OFAEBHIBACM( VesselFlags flagType )
    {
        int spacing = 5;
        int flagWidth = 78;


        switch (flagType)
        {
            case VesselFlags.Argentina:
                return flagWidth;
            case VesselFlags.France_SouthAfrican:
                return flagWidth * 2 + spacing;
            case VesselFlags.France_Uruguay:
                return flagWidth * 2 + spacing;
            case VesselFlags.Germany:
                return flagWidth;
            case VesselFlags.India:
                return flagWidth;
            case VesselFlags.Russian:
                return flagWidth;
            case VesselFlags.UK_Argentina_Egypt:
                return flagWidth * 3 + spacing * 2;
            case VesselFlags.UK_Australia_Canada:
                return flagWidth * 3 + spacing * 2;
            case VesselFlags.UK_Chile:
                return flagWidth * 2 + spacing;
            case VesselFlags.UK_India:
                return flagWidth * 2 + spacing;
            case VesselFlags.USA:
                return flagWidth;
            case VesselFlags.USA_Pakistan_Brazilian:
                return flagWidth * 3 + spacing * 2;
            case VesselFlags.USA_Philippne_Mexican:
                return flagWidth * 3 + spacing * 2;
            case VesselFlags.USSR_India:
                return flagWidth * 2 + spacing;
            case VesselFlags.USSR_India_Polish:
                return flagWidth * 3 + spacing * 2;
            default:
                return 0;

        }
    }

    /// <summary>
    /// Moves every active oil and dollar tribute icon to the position CalculateScrollMovement gives
    /// for its stored StartPos, so icons track map scrolling from their original spot instead of
    /// piling up changes each call.
    /// </summary>
    void OOEPMPIAIEN()
    {
        int oilIconCount = listOfOilTribuneIcon.Count;
        if(oilIconCount>0)
        {
            for(int i=0;i<oilIconCount; ++ i)
            {
                if(listOfOilTribuneIcon[i].oilTribuneGameObject.activeInHierarchy == true )
                {
                    listOfOilTribuneIcon[i].oilTribuneTransform.localPosition = CalculateScrollMovement(listOfOilTribuneIcon[i].StartPos);
                    // lastClampedPos takes the resulting world position, even though the icon was
                    // placed through its local position.
                    listOfOilTribuneIcon[i].lastClampedPos = listOfOilTribuneIcon[i].oilTribuneTransform.position;
                }
            }
        }




        int dollarIconCount = listOfDollerTribuneIcon.Count;
        if(dollarIconCount > 0)
        {
            for(int i=0;i<dollarIconCount; ++ i)
            {
                if( listOfDollerTribuneIcon[i].dollarTribuneGameObject.activeInHierarchy == true )
                {
                    listOfDollerTribuneIcon[i].dollarTribuneTransform.localPosition = CalculateScrollMovement( listOfDollerTribuneIcon[i].StartPos) ;
                    listOfDollerTribuneIcon[i].lastClampedPos = listOfDollerTribuneIcon[i].dollarTribuneTransform.position;
                }
            }
        }
    }

    public void CloseLockedVessel()
    {
        blackBG.enabled = false;
        PopupOpen = false;
    }

    /// <summary>
    /// Returns the strategic locations not yet unlocked that connect to at least one location the
    /// player owns.
    /// </summary>
    List<StratLocParameters> JKMOCFCDLJI()
    {
        List<StratLocParameters> notOwned = new List<StratLocParameters>();
        List<StratLocParameters> reachable = new List<StratLocParameters>();

        int ownedCount = playerData.playerStratLocs.Count;
        for(int stratLocCount=stratLocParameters.Length,i=0;i< stratLocCount; ++ i)
        {
            if( CheckIfStratLocLevelIsUnlocked(stratLocParameters[i].stratLocId) == false )
            {
                notOwned.Add( stratLocParameters[i]);
            }
        }

        for (int notOwnedCount = notOwned.Count, i = 0; i < notOwnedCount; ++i)
        {
            for(int j=0;j<ownedCount; ++ j)
            {
                if( AreStratLocsConnected( playerData.playerStratLocs[j].stratLocId, notOwned[i].stratLocId ) == true )
                {
                    reachable.Add( notOwned[i] );
                    // The break stops the scan at the first owned neighbour, so each location is
                    // added at most once.
                    break;
                }
            }
        }

        return reachable;

    }

    /// <summary>
    /// Sets mapTargetTrans to the tribute icon with the largest amount, comparing the best oil and
    /// best dollar icons; below progress 15, or when both lists are empty, it is set to null.
    /// </summary>
    void EBMJEFNLLOM()
    {
        if( playerData.playerProgress > 14 )
        {
            OilTribuneScript bestOil = null;
            if (listOfOilTribuneIcon.Count > 0)
            {
                // Each search starts from the first list entry; later entries replace it only when
                // active and strictly larger, so on a tie the earlier icon stays.
                bestOil = listOfOilTribuneIcon[0];
                for (int i = 0; i < listOfOilTribuneIcon.Count; ++i)
                {
                    if (listOfOilTribuneIcon[i].oilTribuneGameObject.activeInHierarchy == true )
                    {
                        if (listOfOilTribuneIcon[i].amount > bestOil.amount)
                        {
                            bestOil = listOfOilTribuneIcon[i];
                        }
                    }
                }
            }

            DollarTribuneScript bestDollar = null;
            if (listOfDollerTribuneIcon.Count > 0)
            {
                bestDollar = listOfDollerTribuneIcon[0];
                for (int i = 0; i < listOfDollerTribuneIcon.Count; ++i)
                {
                    if (listOfDollerTribuneIcon[i].dollarTribuneGameObject.activeInHierarchy == true )
                    {
                        if (listOfDollerTribuneIcon[i].amount > bestDollar.amount)
                        {
                            bestDollar = listOfDollerTribuneIcon[i];
                        }
                    }
                }
            }


            if (bestOil != null && bestDollar != null)
            {
                // Strictly greater, so when oil and dollar amounts are equal the dollar icon is
                // chosen.
                if (bestOil.amount > bestDollar.amount)
                {
                    mapTargetTrans = bestOil.oilTribuneTransform;
                    return;
                }
                else
                {
                    mapTargetTrans = bestDollar.dollarTribuneTransform;
                    return;
                }
            }
            else if (bestOil != null)
            {
                mapTargetTrans = bestOil.oilTribuneTransform;
                return;
            }
            else if (bestDollar != null)
            {
                mapTargetTrans = bestDollar.dollarTribuneTransform;
                return;
            }
        }


            // Reached only when no target was chosen above, which leaves the camera with no map
            // target.
            mapTargetTrans = null;
    }

    /// <summary>
    /// Up to progress 9 the mission loads straight away; after that the mission brief popup opens
    /// over a dimmed background and the indicator bar is hidden.
    /// </summary>
    void CIIALMJEJJM()
    {
        if(playerData.playerProgress <= 9 )
        {
            LoadMission();
        } else
        {
            IndicatorBar.indicatorBar.thisGameObj.SetActive(false);
            SetMissionBriefValue();
            PopUpMissonBriefing.SetActive(true);
            blackBG.enabled = true;
            PopupOpen = true;
        }
    }

    /// <summary>
    /// Shows one oil tribute icon per income entry not yet notified, at its map location and with
    /// its amount as text. It reuses pooled icons and instantiates more as needed.
    /// </summary>
    void MEJLNMGNIFK()
    {
        int iconIndex = 0;
        int reusableIconCount = listOfOilTribuneIcon.Count;
        
        List<IncomeData> tributes = GetNonNotifiedNotification();
        int tributeCount = tributes.Count;

        // Every pooled icon is hidden first, so icons beyond this call's tribute count stay
        // hidden.
        for(int i=0;i< listOfOilTribuneIcon.Count; ++i)
        {
            listOfOilTribuneIcon[i].oilTribuneGameObject.SetActive(false);
        }

        for (int i = 0; i < tributeCount; ++i)
        {
            if (reusableIconCount > 0)
            {
                listOfOilTribuneIcon[iconIndex].oilTribuneGameObject.SetActive(true);
                listOfOilTribuneIcon[iconIndex].oilTribuneTransform.localPosition = tributes[i].iconLoc;
                listOfOilTribuneIcon[iconIndex].amountTextMesh.text = tributes[i].txt.ToString() ;
                listOfOilTribuneIcon[iconIndex].amount = tributes[i].txt;
                // StartPos and lastClampedPos are both set to the spawn location, which is the
                // base OOEPMPIAIEN scrolls from.
                listOfOilTribuneIcon[iconIndex].StartPos = tributes[i].iconLoc;
                listOfOilTribuneIcon[iconIndex].lastClampedPos = tributes[i].iconLoc;

                --reusableIconCount;
                ++iconIndex;
            } else
            {
                GameObject newIconObject = GameObject.Instantiate(oilTribunePrefab, Vector3.zero, Quaternion.identity);
                OilTribuneScript newIcon = newIconObject.GetComponent<OilTribuneScript>();
                newIcon.oilTribuneGameObject = newIconObject;
                newIcon.oilTribuneTransform = newIconObject.transform;
                // The amount text is expected on the prefab's first child.
                newIcon.amountTextMesh = newIconObject.transform.GetChild(0).GetComponent<TextMesh>();
                newIconObject.transform.localPosition = tributes[i].iconLoc;
                newIcon.amountTextMesh.text = tributes[i].txt.ToString();
                newIcon.amount = tributes[i].txt;
                newIcon.StartPos = tributes[i].iconLoc;
                newIcon.lastClampedPos = tributes[i].iconLoc;
                newIconObject.transform.parent = oilTribuneIconContainer.transform;

                // EHJAGEPLIFO holds the most recently instantiated icon; reused icons do not
                // update it.
                EHJAGEPLIFO = newIcon;
                listOfOilTribuneIcon.Add(newIcon);
            }
        }

        // With any tribute showing, the level buttons and icon layer are hidden so the tribute
        // icons can be collected.
        if (tributeCount > 0)
        {
            levelButtonContainerGameobject.SetActive(false);
            iconLayerGameObj.SetActive(false);
        }

        // Clears the list that GetNonNotifiedNotification returned once its entries have been
        // copied into the icons.
        tributes.Clear();
    }

    /// <summary>
    /// True when a current level defends the oil well at the strategic location connected to the
    /// given oil field.
    /// </summary>
    bool OGHNMDKGHHH( int oilFieldId )
    {
        bool found = false;
        int stratLocId = GetConnectedStratLocId( oilFieldId );
        for (int levelCount = playerData.currentLevelsData.Count, i = 0; i < levelCount; ++i)
        {
            if (playerData.currentLevelsData[i].stratLocId == stratLocId && playerData.currentLevelsData[i].levelType == LevelType.DefendOilWellLocation)
            {
                found = true;
                return found;
            }
        }
        return found;
    }

    /// <summary>
    /// Closes the fleet selection warning and clears the popup state and dimmed background.
    /// </summary>
    public void FleetSelectionOkButtonTap()
    {
        fleetSelectionWarningPopup.SetActive(false);
        PopupOpen = false;
        blackBG.enabled = false;
    }

    /// <summary>
    /// Returns noOfVariants for the first level of the given type at the given strategic location,
    /// or 0 when no such level exists, which reads the same as a configured count of 0.
    /// </summary>
    int ABFLAAPJLMF( int stratLocId, LevelType levelType )
    {
        for (int stratLocCount = stratLocParameters.Length, i = 0; i < stratLocCount; ++i)
        {
            if (stratLocId == stratLocParameters[i].stratLocId)
            {
                for (int levelCount = stratLocParameters[i].levelParameters.Count, j = 0; j < levelCount; ++j)
                {
                    if (stratLocParameters[i].levelParameters[j].levelType == levelType)
                    {
                        return stratLocParameters[i].levelParameters[j].noOfVariants;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Builds a fresh save state: progress starts at 1, counters and currencies at 0, and every
    /// list and nested record is a new empty instance rather than null.
    /// </summary>
    public PlayerData GetPlayerDefaultData()
    {
        PlayerData data = new PlayerData();
        data.dollars = 0;
        data.oil = 0;
        data.playerProgress = 1;
        data.playerStratLocs = new List<StratLocData>();
        data.playerOilFields = new List<OilFieldData>();
        data.vesselsPlayerCanBuy = new List<VesselClass>();
        data.vesselsPlayerHasBought = new List<VesselData>();
        data.currentLevelsData = new List<GameLevelData>();
        data.historicLevelsData = new List<GameLevelData>();
        data.currentlyPlayingLevel = new GameLevelData();
        data.lastCompletedLevel = new GameLevelData();
        data.playerFleetForLevel = new List<VesselData>();
        data.playCount = 0;
        data.lastNotificationid = 0;
        data.tuteOilField = new OilFieldData();
        data.tuteStratLoc = new StratLocData();
        data.lastMissionTribune = new TribuneDataLastMission();
        data.saveCounter = 0;
        data.gameTime = 0d;
        data.lastTipNo = 0;
        data.playerThanked = false;
        data.totalEnemyShipDestoryed = 0;
        data.totalOilCollected = 0;
        data.totalMoneyCollected = 0;
        data.conquerStratLocCounter = 0;
        data.defendStratLocCounter = 0;
        data.conquerOilWellCounter = 0;
        data.defendOilWellCounter = 0;
        data.convoyAmbushCounter = 0;
        data.convoyEscortCounter = 0;
        data.treasureHuntCounter = 0;
        data.breakOutCounter = 0;
        data.adsDisabled = false;

        return data;
    }

    /// <summary>
    /// Returns the configuration for the given oil field id, or null when the id is not in
    /// oilFieldsParameters.
    /// </summary>
    OilFieldParameters DPICGKPABHJ( int oilFieldId )
    {
        for (int oilFieldCount = oilFieldsParameters.Length, i = 0; i < oilFieldCount; ++i)
        {
            if (oilFieldId == oilFieldsParameters[i].oilFieldId)
            {
                return oilFieldsParameters[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Moves the currency label group under the given parent, centres it there and refreshes the
    /// shown values.
    /// </summary>
    void MPOKKJMPIBG( Transform parent )
    {
        playerDataLabesTrans.SetParent( parent );
        playerDataLabesTrans.localPosition = Vector3.zero;
        RefreshCurrencyLabels();
    }

    /// <summary>
    /// Returns the vessel with the lowest vesselHealth in the group, keeping the earliest on ties,
    /// or null when the group is empty.
    /// </summary>
    VesselData PCBMGHHDMOL( PlayerVesselsOfCertainClass vesselsOfClass )
    {
        VesselData weakest = null;
        if (vesselsOfClass.listvesselDatas.Count > 0)
        {
            weakest = vesselsOfClass.listvesselDatas[0];
            for (int i = 0; i < vesselsOfClass.listvesselDatas.Count; ++i)
            {
                if (vesselsOfClass.listvesselDatas[i].vesselHealth < weakest.vesselHealth)
                {
                    weakest = vesselsOfClass.listvesselDatas[i];
                }
            }
        }
        return weakest;
    }
}
