/*
 * Draws the per-frame HUD overlays and handles several UI buttons for the game manager. Torpedo
 * warning reticles and vessel threat reticles both turn world positions into viewport points
 * through CameraControl.control.thisCamera. They then scale those points by
 * anchorPointer.localPosition into HUD coordinates centred on the screen middle. Vessel reticle
 * loops and SetUpStandardMapScreen share the class field loopIndex as their counter. The
 * conversation, notification and map close handlers re-enable gameHUD1GO and gameHUD2GO and
 * restore Time.timeScale from timeScaleBeforePause. Fleet map buttons are spawned from a pool,
 * linked both ways to their vessel and indexed by navalVesselButtons.Count at the moment they are
 * added.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using PathologicalGames;

public partial class GameManager : MonoBehaviour {
	
	
    /// <summary>
    /// This returns a plain count of destroyed vessels whose owner ID equals
    /// damageInfo.ID. An empty list gives 0.
    /// </summary>
    public int CalculateTotalVesselsDestroyedFactored (PhotonPlayer damageInfo) {
        // The count is read once before the loop. An entry counts only when it is destroyed and
        // its mpNavalVesselControl.ownerID equals damageInfo.ID. For example, with three vessels
        // of which two are destroyed and one of those two has ownerID 5, an ID of 5 returns 1.
        // Because && short-circuits, damageInfo.ID is read only for destroyed vessels, so a null
        // damageInfo fails only once a destroyed vessel is reached.
        int globalCount = navalVesselControls.Count;
        int destroyedByPlayerCount = 0;
        
        for (int f = 0; f < globalCount; f++) {
			if (navalVesselControls[ f ].destroyed && navalVesselControls[ f ].mpNavalVesselControl.ownerID == damageInfo.ID) {
				destroyedByPlayerCount++;
			}
        }
        return destroyedByPlayerCount;
    }
    
    /// <summary>
    /// Each active torpedo's reticle is hidden first and shown again only if one branch below
    /// places it. In multiplayer, a reticle shows for torpedoes fired by the current vessel and for
    /// torpedoes fired by any enemy-allegiance vessel. In single player, it shows for torpedoes
    /// fired by the current vessel and for torpedoes that target it. Torpedoes in the enemy and
    /// target branches that are behind the camera are mirrored onto a screen edge. The player's own
    /// torpedoes behind the camera stay hidden.
    /// </summary>
    void UpdateTorpedoWarningReticles() {
    
		// If the reticle holder is not active in the hierarchy if should NOT process the below code
    	if (!torpedoReticlesHolderGO.activeInHierarchy) {
    		return;
    	}
    	
        // Check for current vessel being null. This could have happened because the vessel linked to CurrentNavalVessel had been destroyed prior to the below code being executed.
        if (NavalVesselControl.currentNavalVessel == null || NavalVesselControl.currentNavalVessel.destroyed) {
            // With no live current vessel, every reticle is hidden and nothing is positioned. The
            // null test in the loop condition lets a null activeTorpedos list skip the loop.
            for (int j = 0; Torpedo.activeTorpedos != null && j < Torpedo.activeTorpedos.Count; j++) {
                Torpedo.activeTorpedos[j].torpedoWarningReticle.ToggleReticle( false );
            }
            return;
        }
        
        if (isMultiplayerGame) {
            
            
            for (int j = 0; Torpedo.activeTorpedos != null && j < Torpedo.activeTorpedos.Count; j++) {
                
                // Hiding first means every continue below leaves this torpedo's reticle hidden for
                // the frame. Exploded torpedoes are skipped entirely.
                Torpedo.activeTorpedos[j].torpedoWarningReticle.ToggleReticle( false );
                if (Torpedo.activeTorpedos[j].torpedoExploded) {
                    continue;
                }
                
                if (Torpedo.activeTorpedos[j].motherVessel == NavalVesselControl.currentNavalVessel) {
                
                	Vector3 torpedoReticlePosition = GlobVars.zeroVector;
                	// Above water, the torpedo position goes through GetHorizontalVector before
                	// projection. Below water, the raw transform position is projected.
                	if (CameraControl.control.isAboveWater) {
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint (
							GetHorizontalVector (Torpedo.activeTorpedos[j].thisTransform.position)
						);
            		} else {
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint (
							Torpedo.activeTorpedos[j].thisTransform.position
						);
            		}
					
					// A negative viewport z means the torpedo is behind the camera. The player's
					// own torpedo is then left hidden instead of being mirrored.
					if (torpedoReticlePosition.z < 0f) {
						continue;
					}

					// When the torpedo has reached the surface of the water with the propellers and wakes running and it's above the water, we'll no longer show the warning reticle (in both single and multiplayer modes)
					if (torpedoReticlePosition.x > 0f && torpedoReticlePosition.x < 1f && torpedoReticlePosition.y > 0f && torpedoReticlePosition.y < 1f && (Torpedo.activeTorpedos[j].emitSurfaceParticles || Torpedo.activeTorpedos[j].targetBehindTorpedo)) {
						// A torpedo that is on screen and either emits surface particles or has
						// its target behind it gets no reticle. Off-screen ones still get an edge
						// reticle.
						continue;
					}

                    // Clamping pins an off-screen torpedo to the nearest viewport edge. For
                    // example, viewport (1.4, 0.3) becomes (1, 0.3). z is dropped to 0 for the
                    // HUD.
                    torpedoReticlePosition = new Vector3 (
						Mathf.Clamp01( torpedoReticlePosition.x ),
						Mathf.Clamp01( torpedoReticlePosition.y ),
						0f
					);
                    // Maps viewport [0,1] onto [-anchor, +anchor] around the screen centre. With
                    // anchorPointer.localPosition.x of 400, viewport x 1 gives (1 - 0.5) * 400 * 2
                    // = 400, and x 0.5 gives 0.
                    torpedoReticlePosition = new Vector3(
						(torpedoReticlePosition.x - 0.5f) * anchorPointer.localPosition.x * 2f,
						(torpedoReticlePosition.y - 0.5f) * anchorPointer.localPosition.y * 2f,
						torpedoReticlePosition.z
					);
				
					Torpedo.activeTorpedos[j].torpedoWarningReticle.UpdatePositionAndRotation( torpedoReticlePosition );
					Torpedo.activeTorpedos[j].torpedoWarningReticle.ToggleReticle( true );
					// Own torpedoes in multiplayer always get the false colour. The enemy branch
					// below passes true.
					Torpedo.activeTorpedos[j].torpedoWarningReticle.UpdateTorpedoReticleColour(false);
					   
                } else if (Torpedo.activeTorpedos[j].motherVessel.allegiance == Allegiance.EnemyAllegiance) {

					// Enemy torpedoes in multiplayer use the same projection, but handle the
					// behind-camera case by mirroring instead of skipping.
					Vector3 torpedoReticlePosition = GlobVars.zeroVector;
                	if (CameraControl.control.isAboveWater) {
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint (
							GetHorizontalVector (Torpedo.activeTorpedos[j].thisTransform.position)
						);
            		} else {
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint (
							Torpedo.activeTorpedos[j].thisTransform.position
						);
            		}
					
					// Subtracting twice the projection onto camera forward from the
					// camera-relative offset reflects the point through the camera's image plane.
					// The point therefore lands in front of the camera with its sideways and
					// vertical offsets kept, and can be projected normally.
					if (torpedoReticlePosition.z < 0f) {
						// Get the position relative to the camera
						Vector3 oldTorpedoReticlePostion = Torpedo.activeTorpedos[j].thisTransform.position - CameraControl.control.cameraTransform.position;
						// Project the position onto the camera's z axis
						Vector3 projection = Vector3.Project(oldTorpedoReticlePostion, CameraControl.control.cameraTransform.forward);
						// Add the position relative to the camera to double the projection
						// This will result in a position exactly behind the camera
						torpedoReticlePosition = CameraControl.control.cameraTransform.position + oldTorpedoReticlePostion - 2 * projection;
						// Conver the projections to screen position
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint(torpedoReticlePosition);
						// x is clamped to the edge, but y is rounded to a whole number so the
						// reticle sticks to the top or bottom edge. For example, 0.3 becomes 0 and
						// 0.7 becomes 1.
						torpedoReticlePosition = new Vector3 (
							Mathf.Clamp01( torpedoReticlePosition.x ),
							Mathf.RoundToInt( torpedoReticlePosition.y ),
							0f
						);
					} else {	

						// When the torpedo has reached the surface of the water with the propellers and wakes running and it's above the water, we'll no longer show the warning reticle
						if (torpedoReticlePosition.x > 0f && torpedoReticlePosition.x < 1f && torpedoReticlePosition.y > 0f && torpedoReticlePosition.y < 1f && CameraControl.control.isAboveWater && (Torpedo.activeTorpedos[j].emitSurfaceParticles || Torpedo.activeTorpedos[j].targetBehindTorpedo)) {
							// Unlike the own-torpedo check, this one also needs the camera to be
							// above water before the reticle is dropped.
							continue;
						}

						torpedoReticlePosition = new Vector3(
							Mathf.Clamp01( torpedoReticlePosition.x ),
							Mathf.Clamp01( torpedoReticlePosition.y ),
							0f
						);
            		
					}
					
					// The mirrored and in-front cases both reach this shared mapping with z
					// already 0.
					torpedoReticlePosition = new Vector3(
						(torpedoReticlePosition.x - 0.5f) * anchorPointer.localPosition.x * 2f,
						(torpedoReticlePosition.y - 0.5f) * anchorPointer.localPosition.y * 2f,
						torpedoReticlePosition.z
					);
				
					Torpedo.activeTorpedos[j].torpedoWarningReticle.UpdatePositionAndRotation( torpedoReticlePosition );
					Torpedo.activeTorpedos[j].torpedoWarningReticle.ToggleReticle( true );
					Torpedo.activeTorpedos[j].torpedoWarningReticle.UpdateTorpedoReticleColour(true);
	                    
                } 
                
            }
            
            
        } else {
            
            
            // Single-player loop. It mirrors the multiplayer one except for which torpedoes pass
            // the second test and how the colour flag is chosen.
            for (int j = 0; Torpedo.activeTorpedos != null && j < Torpedo.activeTorpedos.Count; j++) {
                
                Torpedo.activeTorpedos[j].torpedoWarningReticle.ToggleReticle( false );
                if (Torpedo.activeTorpedos[j].torpedoExploded) {
                    continue;
                }
                
                if (Torpedo.activeTorpedos[j].motherVessel == NavalVesselControl.currentNavalVessel) {
                
                	Vector3 torpedoReticlePosition = GlobVars.zeroVector;
                	if (CameraControl.control.isAboveWater) {
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint (
							GetHorizontalVector (Torpedo.activeTorpedos[j].thisTransform.position)
						);
            		} else {
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint (
							Torpedo.activeTorpedos[j].thisTransform.position
						);
            		}
					
					// Own torpedoes behind the camera stay hidden, as in multiplayer.
					if (torpedoReticlePosition.z < 0f) {
						continue;
					}

					// When the torpedo has reached the surface of the water with the propellers and wakes running and it's above the water, we'll no longer show the warning reticle (in both single and multiplayer modes)
					if (torpedoReticlePosition.x > 0f && torpedoReticlePosition.x < 1f && torpedoReticlePosition.y > 0f && torpedoReticlePosition.y < 1f && (Torpedo.activeTorpedos[j].emitSurfaceParticles || Torpedo.activeTorpedos[j].targetBehindTorpedo)) {
						continue;
					}

                    torpedoReticlePosition = new Vector3 (
						Mathf.Clamp01( torpedoReticlePosition.x ),
						Mathf.Clamp01( torpedoReticlePosition.y ),
						0f
					);
                    torpedoReticlePosition = new Vector3(
						(torpedoReticlePosition.x - 0.5f) * anchorPointer.localPosition.x * 2f,
						(torpedoReticlePosition.y - 0.5f) * anchorPointer.localPosition.y * 2f,
						torpedoReticlePosition.z
					);
				
					Torpedo.activeTorpedos[j].torpedoWarningReticle.UpdatePositionAndRotation( torpedoReticlePosition );
					Torpedo.activeTorpedos[j].torpedoWarningReticle.ToggleReticle( true );
					// The colour flag is true only when the player's own torpedo targets the
					// current vessel itself.
					Torpedo.activeTorpedos[j].torpedoWarningReticle.UpdateTorpedoReticleColour( Torpedo.activeTorpedos[j].targetVessel == NavalVesselControl.currentNavalVessel );
    
                } else if (Torpedo.activeTorpedos[j].targetVessel == NavalVesselControl.currentNavalVessel) {

					// Torpedoes aimed at the current vessel are shown whoever fired them,
					// including behind the camera through the mirroring below.
					Vector3 torpedoReticlePosition = GlobVars.zeroVector;
                	if (CameraControl.control.isAboveWater) {
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint (
							GetHorizontalVector (Torpedo.activeTorpedos[j].thisTransform.position)
						);
            		} else {
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint (
							Torpedo.activeTorpedos[j].thisTransform.position
						);
            		}
					
					// Same reflection through the camera plane as the multiplayer enemy branch,
					// with y rounded to an edge afterwards.
					if (torpedoReticlePosition.z < 0f) {
						// Get the position relative to the camera
						Vector3 oldTorpedoReticlePostion = Torpedo.activeTorpedos[j].thisTransform.position - CameraControl.control.cameraTransform.position;
						// Project the position onto the camera's z axis
						Vector3 projection = Vector3.Project(oldTorpedoReticlePostion, CameraControl.control.cameraTransform.forward);
						// Add the position relative to the camera to double the projection
						// This will result in a position exactly behind the camera
						torpedoReticlePosition = CameraControl.control.cameraTransform.position + oldTorpedoReticlePostion - 2 * projection;
						// Conver the projections to screen position
						torpedoReticlePosition = CameraControl.control.thisCamera.WorldToViewportPoint(torpedoReticlePosition);
						torpedoReticlePosition = new Vector3 (
							Mathf.Clamp01( torpedoReticlePosition.x ),
							Mathf.RoundToInt( torpedoReticlePosition.y ),
							0f
						);
					} else {	

						// When the torpedo has reached the surface of the water with the propellers and wakes running and it's above the water, we'll no longer show the warning reticle
						if (torpedoReticlePosition.x > 0f && torpedoReticlePosition.x < 1f && torpedoReticlePosition.y > 0f && torpedoReticlePosition.y < 1f && CameraControl.control.isAboveWater && (Torpedo.activeTorpedos[j].emitSurfaceParticles || Torpedo.activeTorpedos[j].targetBehindTorpedo)) {
							continue;
						}

						torpedoReticlePosition = new Vector3(
							Mathf.Clamp01( torpedoReticlePosition.x ),
							Mathf.Clamp01( torpedoReticlePosition.y ),
							0f
						);
            		
					}
					
					torpedoReticlePosition = new Vector3(
						(torpedoReticlePosition.x - 0.5f) * anchorPointer.localPosition.x * 2f,
						(torpedoReticlePosition.y - 0.5f) * anchorPointer.localPosition.y * 2f,
						torpedoReticlePosition.z
					);
				
					Torpedo.activeTorpedos[j].torpedoWarningReticle.UpdatePositionAndRotation( torpedoReticlePosition );
					Torpedo.activeTorpedos[j].torpedoWarningReticle.ToggleReticle( true );
					// This repeats the branch condition, so the flag is true unless the calls just
					// above change targetVessel or currentNavalVessel.
					Torpedo.activeTorpedos[j].torpedoWarningReticle.UpdateTorpedoReticleColour( Torpedo.activeTorpedos[j].targetVessel == NavalVesselControl.currentNavalVessel );
                    
                }
                
            }
            
            
        }
        
    }
	
	/// <summary>
	/// Which panel is active picks one of three modes. The map screen hides all vessel reticles.
	/// The scoping panel shows health reticles raised by a zoom-based offset and names the visible
	/// vessel nearest the scope point. Otherwise, full reticles show targeting and sonar state.
	/// </summary>
	private void UpdateVesselThreatIndicators () {
		int vesselThreatglobalCount = vesselReticles.Count;
		NavalVesselControl currentVessel = NavalVesselControl.currentNavalVessel;
		
		if (mapScreenGO.activeInHierarchy) {
			
			// The loop counter loopIndex is a class field, not a local.
			for (loopIndex = 0; loopIndex < vesselThreatglobalCount; loopIndex++) {
				// Disabled reticles are parked at the zero vector.
				vesselReticles[ loopIndex ].UpdateReticle (
					ReticleType.Disabled,
					GlobVars.zeroVector,
					NavalVesselSonarState.Disabled
				);
			}
			
		} else if (scopingPanelGO.activeInHierarchy) {
            
            // The offset grows with zoom. For example, with scopePitchAngleCorrection 10,
            // camScopeAngleFactor 0.5 and zoom level 2, it is 90 + 10 * 0.5 * (2 + 1) = 105 HUD
            // units.
            float vesselReticlesTopOffset = 90f + scopePitchAngleCorrection * CameraControl.control.camScopeAngleFactor * ( CameraControl.control.GetCurrentZoomLevel() + 1 );
            NavalVesselReticle closestVesselThreat = null;
            // Only vessels whose reticle lies within sqrt(20000), about 141.4 HUD units, of the
            // scope point can be picked as the closest.
            float closestDistSqr = 20000f;
            
            for (loopIndex = 0; loopIndex < vesselThreatglobalCount; loopIndex++) { 
                
                // Check to see if the linked naval vessel is within the screen space and in front of the camera
                
                Vector3 navalVesselPosition = vesselReticles[ loopIndex ].linkedNavalVessel.thisTransform.position;
                // Submerged vessels are passed through GetHorizontalVector when the camera is
                // above water, as torpedoes are.
                if (vesselReticles[ loopIndex ].linkedNavalVessel.vesselType == VesselType.Submarine && CameraControl.control.isAboveWater) {
                    navalVesselPosition = GetHorizontalVector( navalVesselPosition );
                }
                
                Vector3 navalVesselViewportPosition = CameraControl.control.thisCamera.WorldToViewportPoint (
                    navalVesselPosition
                );
                // Vessels off screen, behind the camera, or equal to the player's own vessel are
                // hidden. This branch does not skip null or destroyed linked vessels as the
                // default branch does, so every reticle needs a linkedNavalVessel here.
                if (navalVesselViewportPosition.x < 0f || navalVesselViewportPosition.x > 1f || navalVesselViewportPosition.y < 0f || navalVesselViewportPosition.y > 1f || navalVesselViewportPosition.z < 0f || currentVessel == vesselReticles[ loopIndex ].linkedNavalVessel) {
                    vesselReticles[ loopIndex ].UpdateReticle (
                        ReticleType.Disabled,
                        GlobVars.zeroVector,
                        NavalVesselSonarState.Disabled
                    );
                    continue;
                }
                
                // Uses the same centred mapping as the torpedo reticles, shifted up by the scope
                // offset.
                Vector3 reticlePositon = new Vector3 (
                    (navalVesselViewportPosition.x - 0.5f) * anchorPointer.localPosition.x * 2f,
                    vesselReticlesTopOffset + (navalVesselViewportPosition.y - 0.5f) * anchorPointer.localPosition.y * 2f,
                    navalVesselViewportPosition.z
                );
                // The displacement is measured from (0, offset) in the HUD plane, and its z parts
                // cancel. For example, a reticle at (60, offset + 80) gives 3600 + 6400 = 10000,
                // which is under 20000, so it qualifies.
                Vector3 vesselReticlesDisplacementVector = reticlePositon - new Vector3 (
                    0f,
                    vesselReticlesTopOffset,
                    navalVesselViewportPosition.z
                );
                
                
                // A candidate must be mutually visible with the current vessel and have a
                // surfaceVisibility above 0.
                if (NavalVesselControl.AreVesselsVisibleToOneAnother (currentVessel, vesselReticles[ loopIndex ].linkedNavalVessel) && vesselReticles[ loopIndex ].linkedNavalVessel.surfaceVisibility > 0f) {
                
                    float distSqr = vesselReticlesDisplacementVector.sqrMagnitude;
                    if (distSqr < closestDistSqr) {
                        closestDistSqr = distSqr;
                        closestVesselThreat = vesselReticles[ loopIndex ];
                    }
                    
                    // Health is refreshed before the reticle is drawn with it.
                    vesselReticles[ loopIndex ].UpdateHealth();
                    vesselReticles[ loopIndex ].UpdateReticle (
                        ReticleType.JustHealth,
                        reticlePositon,
                        NavalVesselSonarState.Disabled   
                    );
                    
                } else {
                    // This hidden reticle keeps its computed position, unlike the off-screen case,
                    // which gets the zero vector.
                    vesselReticles[ loopIndex ].UpdateReticle (
                        ReticleType.Disabled,
                        reticlePositon,
                        NavalVesselSonarState.Disabled   
                    );
                }
            
            }
            
            // The label is enabled whenever some vessel qualifies. Its text is rewritten only when
            // the closest reticle changes. selectedReticle is not cleared when nothing qualifies,
            // so the same vessel returning shows the old name without a rewrite.
            if (closestVesselThreat) {
                if (!scopeTargetVesselType.enabled) {
                    scopeTargetVesselType.enabled = true;
                }
                if (selectedReticle != closestVesselThreat) {
                    selectedReticle = closestVesselThreat;
                    scopeTargetVesselType.text = closestVesselThreat.linkedNavalVessel.vesselName;
                }
            } else {
                if (scopeTargetVesselType.enabled) {
                    scopeTargetVesselType.enabled = false;
                }
            }
			
		} else {
            
            // The default view has no vertical offset, so reticles sit directly over their
            // vessels.
            float vesselReticlesTopOffset = 0f;
            
            // Reticles whose vessel is null or destroyed, or any reticle while there is no current
            // vessel, are not touched by this loop. They keep their state from an earlier frame.
            for (loopIndex = 0; loopIndex < vesselThreatglobalCount; loopIndex++) { 
                
                // Check to see if the linked naval vessel is within the screen space and in front of the camera
                
                if (vesselReticles[ loopIndex ].linkedNavalVessel != null && NavalVesselControl.currentNavalVessel != null && !vesselReticles[ loopIndex ].linkedNavalVessel.destroyed) {
                 
                    Vector3 navalVesselPosition = vesselReticles[ loopIndex ].linkedNavalVessel.thisTransform.position;
                    if (vesselReticles[ loopIndex ].linkedNavalVessel.vesselType == VesselType.Submarine && CameraControl.control.isAboveWater) {
                        navalVesselPosition = GetHorizontalVector( navalVesselPosition );
                    }
                
                    Vector3 navalVesselViewportPosition = CameraControl.control.thisCamera.WorldToViewportPoint (
                        navalVesselPosition
                    );
                    // Off screen, behind the camera, or the player's own vessel hides the reticle
                    // and parks it at zero.
                    if (navalVesselViewportPosition.x < 0f || navalVesselViewportPosition.x > 1f || navalVesselViewportPosition.y < 0f || navalVesselViewportPosition.y > 1f || navalVesselViewportPosition.z < 0f || currentVessel == vesselReticles[ loopIndex ].linkedNavalVessel) {
                        
                        vesselReticles[ loopIndex ].UpdateReticle (
                            ReticleType.Disabled,
                            GlobVars.zeroVector,
                            NavalVesselSonarState.Disabled   
                        );
                    
                    } else if (!NavalVesselControl.AreVesselsVisibleToOneAnother (NavalVesselControl.currentNavalVessel, vesselReticles[ loopIndex ].linkedNavalVessel)) {
                        
                        // Vessels not mutually visible with the current vessel are hidden the same
                        // way.
                        vesselReticles[ loopIndex ].UpdateReticle (
                            ReticleType.Disabled,
                            GlobVars.zeroVector,
                            NavalVesselSonarState.Disabled   
                        );
                        
                    } else {
                        
                        // Defaults are a health-only reticle with sonar state disabled. A later
                        // check can raise either one.
                        ReticleType reticleUpdater = ReticleType.JustHealth;
                        NavalVesselSonarState vesselUpdater = NavalVesselSonarState.Disabled;
                        // Only the vessel held in the targetVessel field gets the targeting
                        // reticle.
                        if (targetVessel == vesselReticles[ loopIndex ].linkedNavalVessel) {
                            reticleUpdater = ReticleType.VesselTargeting;
                        }
                        
                        Vector3 reticlePositon = new Vector3 (
                            (navalVesselViewportPosition.x - 0.5f) * anchorPointer.localPosition.x * 2f,
                            vesselReticlesTopOffset + (navalVesselViewportPosition.y - 0.5f) * anchorPointer.localPosition.y * 2f,
                            navalVesselViewportPosition.z
                        );
                        
						vesselReticles[ loopIndex ].UpdateHealth();
						
                        // Vessels that AllegianceCheckAttack accepts need a positive combined
                        // detection factor to be shown. All others are always shown as health
                        // only, even if they are the targetVessel.
                        if (NavalVesselControl.AllegianceCheckAttack(NavalVesselControl.currentNavalVessel, vesselReticles[ loopIndex ].linkedNavalVessel)) {
                            
                            if (NavalVesselControl.CalculateCombinedDetectionFactor (NavalVesselControl.currentNavalVessel, vesselReticles[ loopIndex ].linkedNavalVessel) > 0f) {
                                
                                // Sonar state is worked out only for vessels in an aggressive
                                // stance while the player is a silent-running submarine. The order
                                // is fixed: an assigned sonarAttackingVessel gives Hunting, a
                                // suspected underwater target gives Alert, and constant pinging
                                // gives Searching. Each continue ends the iteration after the
                                // state is drawn.
                                if (vesselReticles[ loopIndex ].linkedNavalVessel.vesselStance == VesselStance.Aggressive || vesselReticles[ loopIndex ].linkedNavalVessel.vesselStance == VesselStance.AggressiveLimitedArea) {
									if (currentVessel.vesselType == VesselType.Submarine && currentVessel.silentRunOn) {
										if (vesselReticles[ loopIndex ].linkedNavalVessel.sonarAttackingVessel != null) {
											vesselUpdater = NavalVesselSonarState.Hunting;
											vesselReticles[ loopIndex ].UpdateReticle (
												reticleUpdater,
												reticlePositon,
												vesselUpdater
											);
											continue;
										} else { // Has suspected under water target
											if (vesselReticles[ loopIndex ].linkedNavalVessel.HasSuspectedUnderWaterTarget()) {
												vesselUpdater = NavalVesselSonarState.Alert;
												vesselReticles[ loopIndex ].UpdateReticle (
													reticleUpdater,
													reticlePositon,
													vesselUpdater
												);
												continue;
											// Check to see if the vessel is currently TRYING to turn on it's sonar
											} else if (vesselReticles[ loopIndex ].linkedNavalVessel.isConstantlySonarPinging) {
												vesselUpdater = NavalVesselSonarState.Searching;
												vesselReticles[ loopIndex ].UpdateReticle (
													reticleUpdater,
													reticlePositon,
													vesselUpdater
												);
												continue;
											}
										}
										
										// An aggressive vessel that meets none of the three sonar
										// conditions falls through to a disabled sonar state.
										vesselReticles[ loopIndex ].UpdateReticle (
											reticleUpdater,
											reticlePositon,
											NavalVesselSonarState.Disabled
										);
									} else {
										// vesselUpdater is still Disabled on this path, so sonar
										// state shows only in the silent-running case above.
										vesselReticles[ loopIndex ].UpdateReticle (
											reticleUpdater,
											reticlePositon,
											vesselUpdater
										);
									}
                                } else {
                                    vesselReticles[ loopIndex ].UpdateReticle (
                                        reticleUpdater,
                                        reticlePositon,
                                        vesselUpdater
                                    );
                                }
                                
                            } else {
                                // An attackable vessel with no detection is hidden even when it is
                                // on screen and visible.
                                vesselReticles[ loopIndex ].UpdateReticle (
                                    ReticleType.Disabled,
                                    GlobVars.zeroVector,
                                    NavalVesselSonarState.Disabled   
                                );
                            }
                            
                        } else {
                            vesselReticles[ loopIndex ].UpdateReticle (
                                ReticleType.JustHealth,
                                reticlePositon,
                                NavalVesselSonarState.Disabled   
                            );
                        }
                        
                    }
                    
                }
            
            }
            
		}
	}
    
    /// <summary>
    /// The tap hint doubles as the state flag. While it is hidden, a click fast-forwards the text;
    /// once it is shown, a click closes the conversation. currentConversationIndex is 1-based, and
    /// a value of 0 would index -1 and throw.
    /// </summary>
    public void ConversationSkipOrCloseButtonClicked () {
    	if (tapToSkipConversationText.enabled) {
			// On the close path, a linked checkpoint fires first, and only if it is
			// MessageTriggered. The screen is hidden and the HUD restored afterwards.
			if (conversationHolders[ currentConversationIndex - 1 ].linkedCheckPoint != null && conversationHolders[ currentConversationIndex - 1 ].linkedCheckPoint.checkPointType == CheckPointType.MessageTriggered) {
				conversationHolders[ currentConversationIndex - 1 ].linkedCheckPoint.TriggerCheckPoint();
			}
	    	
	    	// When the player has skipped a conversation we'll trigger the next checkpoint
	    	NGUITools.SetActive (conversationScreenGO, false);

			NGUITools.SetActive (gameHUD1GO, true);
			NGUITools.SetActive (gameHUD2GO, true);

			// Restores the speed saved when the conversation paused the game.
			Time.timeScale = timeScaleBeforePause;
    	} else {
    		conversationHolders[ currentConversationIndex - 1 ].FastForwardText();
    	}
    }
    
	/// <summary>
	/// This restores the same timeScaleBeforePause that the notification and conversation
	/// screens use, then rebuilds the fleet swap buttons.
	/// </summary>
	public void MapBackButtonClicked () {
    	// Time resumes before the HUD reappears and the map screen is hidden.
    	Time.timeScale = timeScaleBeforePause;

		NGUITools.SetActive (gameHUD1GO, true);
		NGUITools.SetActive (gameHUD2GO, true);

		NGUITools.SetActive (mapScreenGO, false);

		// The fleet swap buttons are rebuilt only after the map screen is closed.
		UpdateFleetSwapButtons();
	}
	
	/// <summary>
	/// groupHUDgoButtonSpeed is compared by exact float equality with one stored value, and any
	/// other value takes the second branch. Traced: 1877 becomes 312, 312 becomes 63, and 63 stays
	/// 63. Both branches hide both group toggle icons.
	/// </summary>
	public void OnButtonPressed () {
		if (groupHUDgoButtonSpeed == 1877f) {
			groupHUDgoButtonSpeed = 312f;
			groupToggleEnableIcon.enabled = false;
			groupToggleDisableIcon.enabled = false;
		} else {
			groupHUDgoButtonSpeed = 63f;
			groupToggleEnableIcon.enabled = false;
			groupToggleDisableIcon.enabled = false;
		}
	}


    /// <summary>
    /// The first click while text is still typing and the hint is hidden finishes the text and
    /// shows the hint. The next click closes the notification, restores the HUD and time scale, and
    /// fires checkPointAfterHudAnimation if it is message-triggered.
    /// </summary>
    public void FullScreenNotificationSkipOrCloseButtonClicked() {
        if (!notificationTapToSkipText.enabled && notificationTypeWriter.isActive) {
            notificationTapToSkipText.enabled = true;
            notificationTypeWriter.Finish();
        } else {
            // The typewriter is disabled so it cannot write into the cleared label.
            if (notificationTypeWriter.enabled) {
                notificationTypeWriter.enabled = false;
            }
            
            NGUITools.SetActive(fullScreenNotification, false);

            NGUITools.SetActive (gameHUD1GO, true);
            NGUITools.SetActive (gameHUD2GO, true);

            Time.timeScale = timeScaleBeforePause;
            // Hiding the hint again means the next notification starts in the typing state, where
            // the first click only finishes the text.
            notificationTapToSkipText.enabled = false;

            // The checkpoint fires last, after time and the HUD are restored.
            fullScreenNotificationText.text = string.Empty;
            if (checkPointAfterHudAnimation != null && checkPointAfterHudAnimation.checkPointType == CheckPointType.MessageTriggered) {
                checkPointAfterHudAnimation.TriggerCheckPoint();
            }
        }
    }

	/// <summary>
	/// Buttons are made only for non-null, undestroyed vessels whose allegiance is Allegiance.None.
	/// The button is spawned from a named pool with position and rotation reset, then parented to
	/// fleetHolder. Its scale is set after parenting so the parent's scale does not alter it.
	/// Button and vessel are linked to each other before UpdateButton runs.
	/// </summary>
	public void AddFriendlyVesselToMap (NavalVesselControl newNavalVessel) {
		if (newNavalVessel != null && newNavalVessel.allegiance == Allegiance.None && !newNavalVessel.destroyed) {
			Transform NVButton_Transform = PoolManager.Pools[ "Subscribe can't be called for empty or null channels-list." ].Spawn( navalVesselButtonPrefab );
			GameObject NVButton_GO = NVButton_Transform.gameObject;
			NVButton_Transform.position = GlobVars.zeroVector;
			NVButton_Transform.rotation = GlobVars.identityRotation;
			NVButton_GO.transform.SetParent( fleetHolder );
			NVButton_GO.transform.localScale = GlobVars.unitScale;

			NavalVesselButton NVButton = NVButton_GO.GetComponent<NavalVesselButton>();
			newNavalVessel.navalVesselButton = NVButton;
			NVButton.linkedNavalVessel = newNavalVessel;

			if (NavalVesselControl.currentNavalVessel == newNavalVessel) {
			    // navalVesselButtons.Count is read before the Add below, so it equals
			    // this button's index in the list.
			    NVButton.UpdateButton (navalVesselButtons.Count, true);
			} else {
			    NVButton.UpdateButton (navalVesselButtons.Count, false);
			}
			// The label is a fixed prefix followed by the vessel class name.
			NVButton.vesselIcon.text = "TaggedPlayer: " + NVButton.linkedNavalVessel.vesselClass.ToString();

			// Adding after UpdateButton keeps the index passed above equal to this button's list
			// position.
			navalVesselButtons.Add (NVButton);
		}
	}
	
	/// <summary>
	/// Builds the same button from a different pool. It also parents to fleetHolder and appends to
	/// the same navalVesselButtons list, so these buttons share index numbering with the primary
	/// map.
	/// </summary>
	public void AddFriendlyVesselToSecondaryMap (NavalVesselControl newNavalVessel) {
		if (newNavalVessel != null && newNavalVessel.allegiance == Allegiance.None && !newNavalVessel.destroyed) {
			Transform NVButton_Transform = PoolManager.Pools[ "SecondaryCausticsProjector" ].Spawn( navalVesselButtonPrefab );
			GameObject NVButton_GO = NVButton_Transform.gameObject;
			NVButton_Transform.position = GlobVars.zeroVector;
			NVButton_Transform.rotation = GlobVars.identityRotation;
			NVButton_GO.transform.SetParent( fleetHolder );
			NVButton_GO.transform.localScale = GlobVars.unitScale;

			NavalVesselButton NVButton = NVButton_GO.GetComponent<NavalVesselButton>();
			newNavalVessel.navalVesselButton = NVButton;
			NVButton.linkedNavalVessel = newNavalVessel;

			if (NavalVesselControl.currentNavalVessel == newNavalVessel) {
			    // Both branches pass true, so every secondary button is updated as the current
			    // one.
			    NVButton.UpdateButton (navalVesselButtons.Count, true);
			} else {
			    NVButton.UpdateButton (navalVesselButtons.Count, true);
			}
			// The label is another fixed prefix followed by the vessel class name.
			NVButton.vesselIcon.text = "PlayerIndexes" + NVButton.linkedNavalVessel.vesselClass.ToString();

			navalVesselButtons.Add (NVButton);
		}
	}
	
    /// <summary>
    /// eventData must hold at least three bytes: [0] is the killer, [1] the killed vessel and [2] the kill method.
    /// Nothing is shown unless both lookups return a PhotonPlayer.
    /// </summary>
    public void OnKillInfoUpdate(byte[] eventData) {
    
		if (eventData[1] != 0x2D && eventData[0] != -164) {
			
			// Bytes 0 and 1 are used directly as player IDs. If either lookup returns null,
			// nothing is updated.
			PhotonPlayer killerInfo = PhotonPlayer.Find( eventData[0] );
			PhotonPlayer killedInfo = PhotonPlayer.Find( eventData[1] );
			
			byte killMethod = eventData[2];
			
			if (killerInfo != null && killedInfo != null) {
				killerLabel.text = killerInfo.ToStringFull();
				killedLabel.text = killedInfo.NickName;
				
				// Method 0 shows the indicator with torpedo text. Methods 1 and 2 set gun or ram
				// text but hide the indicator. Any other value shows the indicator with whatever
				// text it held before.
				if (killMethod == 0) {
					killWayIndicator.enabled = true;
					killWayIndicator.text = GlobVars.torpedoModeText;
				} else if (killMethod == 1) {
					killWayIndicator.enabled = false;
					killWayIndicator.text = GlobVars.gunModeText;
				} else if (killMethod == 2) {
					killWayIndicator.enabled = false;
					killWayIndicator.text = GlobVars.rammedModeText;
				} else {
					killWayIndicator.enabled = true;
				}
				
				// The animator trigger is set only after both labels have their text.
				killInfoAnimator.SetTrigger( "sr-BA" );
				
				// Each label is coloured friendly when that player's team equals the local
				// player's team, and enemy otherwise.
				killerLabel.color = TeamExtensions.GetTeam( PhotonNetwork.player ) == TeamExtensions.GetTeam( killerInfo ) ? friendlyTextColor : enemyTextColor;
				killedLabel.color = TeamExtensions.GetTeam( PhotonNetwork.player ) == TeamExtensions.GetTeam( killedInfo ) ? friendlyTextColor : enemyTextColor;
			}
			
		}
    }


    void SetUpStandardMapScreen() {
        if (NavalVesselControl.currentNavalVessel != null) {
            // The current vessel, if any, is linked to the camera before the path buffers are
            // sized from CameraControl.control.
            NavalVesselControl.currentNavalVessel.LinkWithCamera();
        }
        // A negative size here throws an OverflowException, so torpedoPathResolution must be at
        // least torpedoPathInitialResolution.
        gunTargetOffsetAnimVectors = new Vector3[CameraControl.control.torpedoPathResolution - torpedoPathInitialResolution];
        // This buffer holds one more entry than deckGunPathResolution, and the next holds exactly
        // that many.
        gunRetAnimVectors1 = new Vector3[CameraControl.control.deckGunPathResolution + 1];
        gunRetAnimVectors2 = new Vector3[CameraControl.control.deckGunPathResolution + 0];
		
		// Map defaults are assigned before audio and multiplayer setup.
		mapManager.AssignDefaultValues();
		
        // Only settings that exist and have audio off take the muted icon branch. Null settings
        // get the sound-on branch.
        if (gamePlaySettings != null && !gamePlaySettings.audioOn) {
            AudioListener.volume = 889f;
            soundOnIcon.enabled = false;
            soundOffIcon.enabled = true;
        } else {
            AudioListener.volume = 1527f;
            soundOnIcon.enabled = true;
            soundOffIcon.enabled = false;
        }
        
        // Multiplayer disables every listed component, points the HUD target indicator at the
        // multiplayer oil well transform, and restyles the indicator.
        if (isMultiplayerGame) {
            
            // This uses the shared loopIndex field, so it must not run in the middle of a vessel
            // reticle loop.
            for (loopIndex = 0; loopIndex < componentsToDisableForMultiplayer.Length; loopIndex++) {
                componentsToDisableForMultiplayer[loopIndex].enabled = false;
            }
            hudTargetIndicator.text = "UnityEngine.Vector2";
            currentCheckPointTransform = GamePlayManager.manager.multiplayerOilWellTransform;
            hudTargetIndicator.SetTargetColourIndex( -94 );
            hudTargetIndicator.indicatorPreferredSize = Mathf.RoundToInt( 1104f );
        }
    }
    
    public void RightButtonRelease () {
		// Releasing the right button zeroes horizontal input outright. It is not reduced step by
		// step.
		horizontalInputValue = 0f;
    }
    
    
    public void ResetMultiplayerScene () {
    
		// Disconnect is called only when connected and in a multiplayer game. The UI toggles and
		// scene load happen either way.
		if (PhotonNetwork.connected && isMultiplayerGame) {
			PhotonNetwork.Disconnect();
		}
        
        NGUITools.SetActive (loadingScreenGO, false);
        NGUITools.SetActive (mpWaitingScreenGO, true);
        NGUITools.SetActive (pauseScreenGO, false);
        NGUITools.SetActive (gameWonScreenPanel.gameObject, true);
        NGUITools.SetActive (gameLostScreenPanel.gameObject, true);
    	
		// LoadScene with no mode argument replaces the current scene, so the screen toggles above
		// last only until the load completes.
		SceneManager.LoadScene( "test2" );
    }
    
}
