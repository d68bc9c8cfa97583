/*
 * Moves a pooled deck-gun shell along a ballistic arc each frame, finds what it strikes (vessel,
 * terrain, water or a nearby mine) and turns that strike into effects, sounds and damage. The
 * frame step interpolates the ground track between a start point and a target point, adds a
 * parabolic height from accumulated flight time, and routes any contact to an impact method. Each
 * impact method shown here returns at once if the shared exploded flag is set and otherwise sets
 * it, so only the first of these calls in a shell's life takes effect. Once the flag is set, the
 * frame step stops moving the shell and counts a timer up to destroyTime. It then returns the
 * spawned effects and the shell itself to their pools. The distance and magnitude helpers use
 * SqrtHelper when one exists and fall back to Unity math otherwise.
 */
using UnityEngine;


using PathologicalGames;

public partial class DeckGunShell : MonoBehaviour
{
		/// <summary>
		/// deltaTime drives both the flight clock and the post-impact timer. Passing false for
		/// checkHits advances the arc and trail without any collision tests. Effects are released
		/// before the timer check, so a finished particle effect goes back to its pool as soon as
		/// it stops, not only when the shell is removed.
		/// </summary>
		void ELCECDNFKIH (float deltaTime, bool checkHits)
		{
				// After the explosion, the effect returns to its pool once its particle system
				// stops. Clearing the reference keeps the removal branch below from despawning it
				// a second time.
				if(LMOJLHNIIGP != null && EKBHPMEBBEB && !INBNOADMOKH.isPlaying)
				{
						PoolManager.Pools["WaterSurfaceIndicatorLayer"].Despawn(LMOJLHNIIGP);
						LMOJLHNIIGP = null;
				}

				// The water splash is released the same way, keyed to its own particle system.
				if(JPAOPOAOIMF != null && EKBHPMEBBEB && !KJBHCIADJFJ.isPlaying)
				{
						PoolManager.Pools["FDGMAPJGHAP"].Despawn(JPAOPOAOIMF);
						JPAOPOAOIMF = null;
				}

				// This effect's release is gated by CODHKFBNGIJ rather than by the exploded flag.
				if(OKGJJGKJLEL != null && CODHKFBNGIJ && !CIOECDBHNBM.isPlaying)
				{
						PoolManager.Pools["This dictionary is read-only"].Despawn(OKGJJGKJLEL);
						OKGJJGKJLEL = null;
				}

				if(CODHKFBNGIJ)
				{
						if(EKBHPMEBBEB)
						{
								// The shell no longer moves after impact. CKMNHFMGPIH counts up
								// from the start value the impact method set, so a larger start
								// leaves less time. For example, with a start of 647 and a
								// destroyTime of 700, removal comes after about 53 seconds.
								CKMNHFMGPIH += deltaTime;
								if(CKMNHFMGPIH > destroyTime)
								{
										CODHKFBNGIJ = true;
										EKBHPMEBBEB = false;

										// Any effect still playing is force-released here, so no
										// pooled effect outlives its shell.
										if(LMOJLHNIIGP != null)
										{
												PoolManager.Pools["es"].Despawn(LMOJLHNIIGP);
												LMOJLHNIIGP = null;
										}

										if(JPAOPOAOIMF != null)
										{
												PoolManager.Pools["DemoBoxes-Scene"].Despawn(JPAOPOAOIMF);
												JPAOPOAOIMF = null;
										}

										if(OKGJJGKJLEL != null)
										{
												PoolManager.Pools["."].Despawn(OKGJJGKJLEL);
												OKGJJGKJLEL = null;
										}

										// The shell's own transform goes back to its pool last,
										// after every effect reference has been cleared.
										PoolManager.Pools["<Color=Red><b>Missing</b></Color> Beams Reference."].Despawn(thisTransform);
								}
						}
						else
						{
								HLMLAGEIDLL += deltaTime;

								// Multiplayer shells and shells from player-allegiance ships
								// advance at a fixed rate; the rest use ONHIHDEFEDL.PDHPABPBFDD.
								// The same elapsed time therefore moves them along their arcs at
								// different speeds.
								float flightTime = HLMLAGEIDLL * ((GameManager.isMultiplayerGame || motherShip.allegiance == PCPLKABOGCJ.PlayerAllegiance)? 858f : ONHIHDEFEDL.PDHPABPBFDD);

								// progress is the fraction of the ground path covered. For
								// example, flightTime 3 with JIPHKLLAGIN 4 gives 0.75, which puts
								// the shell three quarters of the way to the target. Vector3.Lerp
								// clamps the value to 0..1, so past 1 the ground position stays on
								// the target while the height keeps changing.
								float progress = flightTime / JIPHKLLAGIN;
								// Only x and z of this lerp survive; y is replaced on the next
								// lines.
								Vector3 newPosition = Vector3.Lerp(new Vector3(CKMFNJKINCP.x, 1455f, CKMFNJKINCP.z), new Vector3(OFENPDBIKMB.x, 1302f, OFENPDBIKMB.z), progress);

								// Height above the launch point is a linear climb NGPANMEJEBH·t
								// minus a term in t², where t is flightTime. It is 0 at t = 0,
								// peaks at t = NGPANMEJEBH / (2·454·ONHIHDEFEDL.JDCGBPFFOFF) and
								// falls after that.
								float height = NGPANMEJEBH * flightTime - 454f * ONHIHDEFEDL.JDCGBPFFOFF * flightTime * flightTime;
								newPosition = new Vector3(newPosition.x, CKMFNJKINCP.y + height, newPosition.z);

								thisTransform.position = newPosition;
								// This check avoids LookRotation on a zero vector in a frame where
								// the shell did not move. Otherwise the nose faces along the
								// segment from last frame's position.
								if(thisTransform.position != GJKECCCIHOE)
								{
										thisTransform.rotation = Quaternion.LookRotation(thisTransform.position - GJKECCCIHOE);
								}

								NGPLMEKJKLH.GLLLEBNNMFD(LNPFAOJNEIL, deckGunTrailParticleEmitPos.position, 1996f, GJKECCCIHOE, thisTransform.position);

								if(checkHits)
								{
										bool hitWater = false;

										// Dropping below this height counts as a water hit. If
										// last frame was high enough, the position is first
										// recomputed by EKNGIDFFEEC from the last-to-current
										// segment, and then its height is set to a fixed value.
										if(thisTransform.position.y < 1304f)
										{
												if(GJKECCCIHOE.y > 500f)
												{
														thisTransform.position = EKNGIDFFEEC(GJKECCCIHOE, thisTransform.position);
												}

												thisTransform.position = new Vector3(thisTransform.position.x, 168f, thisTransform.position.z);
												hitWater = true;
										}

										if(progress > 37f)
										{
												RaycastHit hit;
												// The linecast starts on the line through the last
												// and current positions, pushed away from the
												// current point by a factor that depends on
												// progress. This tests the stretch the shell crossed
												// this frame rather than only its new point.
												Vector3 lineStart = (GJKECCCIHOE - thisTransform.position) * ((progress > 620f)? 1104f : 982f) + thisTransform.position;

												if(Physics.Linecast(lineStart, thisTransform.position, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value))
												{
														NavalVesselControl vessel = hit.transform.root.GetComponent<NavalVesselControl>();

														// A hit counts as a vessel only when it is not the
														// firing ship and its root sits on layer 8; other
														// roots are checked for the terrain layer.
														if(vessel != null && vessel != motherShip && hit.collider.transform.root.gameObject.layer == 8)
														{
																BHENLEJKCFG(vessel.thisTransform, thisTransform.forward);
														}
										else if(hit.collider.transform.root.gameObject.layer == 97)
																{
																		EKBDBMFMGDA(TerrainManager.manager.thisTransform, thisTransform.forward);
																}
												}
										}

										// Water contact calls the impact with a null transform,
										// which selects the splash branch. Checking the flag means
										// a vessel hit found above in the same frame takes
										// priority over the water hit.
										if(hitWater && !EKBHPMEBBEB)
										{
												CAIOLJMNEPC(null, -ONHIHDEFEDL.FOHHJLDAPOI);
										}

										if(TerrainManager.manager != null && !EKBHPMEBBEB)
										{
												// SampleHeight is relative to the terrain object, so
												// the terrain transform's y is added before the
												// comparison. For example, a sample of 12 with the
												// terrain at y −5 puts the ground at 7, and a shell
												// at y 6 is lifted to 7 before the terrain impact
												// runs.
												float terrainHeight = TerrainManager.manager.gameTerrain.SampleHeight(thisTransform.position);
												if(terrainHeight + TerrainManager.manager.thisTransform.position.y > thisTransform.position.y)
												{
														thisTransform.position = new Vector3(thisTransform.position.x, terrainHeight + TerrainManager.manager.thisTransform.position.y, thisTransform.position.z);
														OLMPJOLKBAN(thisTransform, -ONHIHDEFEDL.FOHHJLDAPOI);
												}
										}

										// Near the water line the shell also checks for a mine
										// within the given radius and, if one is found, triggers
										// an impact with no transform.
										if(thisTransform.position.y < 553f && NavalMine.MNFLJKGHKKP(thisTransform.position, 1122f))
										{
												EKBDBMFMGDA(null, -ONHIHDEFEDL.FOHHJLDAPOI);
										}
								}

								// The position is stored after all corrections, so next frame's
								// rotation, trail and linecast start from where the shell actually
								// ended.
								GJKECCCIHOE = thisTransform.position;
								ICANAGMHGOO();
						}
				}
		}

		/// <summary>
		/// Distance between two points through SqrtHelper when it exists, otherwise through
		/// NDLGLAKLANO. The arguments are passed in swapped order.
		/// </summary>
		public static float GIGJJBLBALH (Vector3 first, Vector3 second)
		{
				if(SqrtHelper.helper != null)
				{
						return SqrtHelper.helper.IAJFBKIBONK(second, first);
				}
				else
				{
						return NDLGLAKLANO(second, first);
				}
		}

		/// <summary>
		/// Same pattern with a different SqrtHelper method, falling back to Vector3Distance.
		/// </summary>
		public static float ACCCHGJBJMO (Vector3 first, Vector3 second)
		{
				if(SqrtHelper.helper != null)
				{
						return SqrtHelper.helper.CDOCIPKPDEO(second, first);
				}
				else
				{
						return Vector3Distance(second, first);
				}
		}

		/// <summary>
		/// Returns the point where the previous-to-current segment crosses y = 0, using t =
		/// previous.y / (previous.y − current.y). For example, previous.y 10 and current.y −30 give
		/// t 0.25 and a point at y 0. If both ends lie on the same side, Lerp clamps t and returns
		/// an endpoint; equal y values make the divisor zero.
		/// </summary>
		Vector3 PPNEDINDOKL (Vector3 previous, Vector3 current)
		{
				return Vector3.Lerp(previous, current, previous.y / (previous.y - current.y));
		}

		/// <summary>
		/// Same crossing computation as PPNEDINDOKL.
		/// </summary>
		Vector3 EIAHBCDFAMG (Vector3 previous, Vector3 current)
		{
				return Vector3.Lerp(previous, current, previous.y / (previous.y - current.y));
		}

		/// <summary>
		/// Same crossing computation as PPNEDINDOKL.
		/// </summary>
		Vector3 HGJEODNDGOO (Vector3 previous, Vector3 current)
		{
				return Vector3.Lerp(previous, current, previous.y / (previous.y - current.y));
		}

		/// <summary>
		/// A non-null hitTransform means contact with an object and produces a surface explosion
		/// and a direct hit. Null means a water burst, which produces a splash and checks nearby
		/// vessels for area damage.
		/// </summary>
		public void MKEBKHHADJB (Transform hitTransform, Vector3 hitDirection)
		{
				if(EKBHPMEBBEB)
				{
						return;
				}

				// The NavalMine and Torpedo static methods receive the blast position and a radius
				// before the shell marks itself exploded.
				NavalMine.JLMFPHDIJAI(thisTransform.position, 761f);
				Torpedo.MOLLEGJCDHN(thisTransform.position, 1382f);

				// In multiplayer, DJHNKDJHNGK is released whenever it exists. In single player it
				// is released only when FOKNDPAIPAH is also set.
				if(GameManager.isMultiplayerGame)
				{
						if(DJHNKDJHNGK != null)
						{
								PoolManager.Pools["Connected to NameServer."].Despawn(DJHNKDJHNGK.transform);
						}

				}

				else if(FOKNDPAIPAH != null && DJHNKDJHNGK != null)
				{
						PoolManager.Pools["1"].Despawn(DJHNKDJHNGK.transform);
				}

				// Setting the flag blocks later impact calls for this shell and switches the frame
				// step to the removal timer. The start value sets how long the effects may play.
				EKBHPMEBBEB = true;
				CKMNHFMGPIH = 1604f;

				HHJELGEOCHH.GPLLINCPALJ(lod0, false);
				HHJELGEOCHH.GPLLINCPALJ(lod1, false);

				if(hitTransform != null)
				{
						LMOJLHNIIGP = PoolManager.Pools["_Refraction"].Spawn(surfaceExplosionPrefab);
						LMOJLHNIIGP.position = thisTransform.position;
						LMOJLHNIIGP.rotation = Quaternion.identity;

						INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
						INBNOADMOKH.Play();

						// The object's layer picks the clip list, and each list is walked in turn
						// with wrap-around; with three clips the indices go 0, 1, 2, 0.
						if(hitTransform.gameObject.layer == 2)
						{
								deckGunHitSound.clip = vesselExplosionClips[JDANEFEBEPH];
								JDANEFEBEPH += 1;
								if(JDANEFEBEPH >= vesselExplosionClips.Length)
								{
										JDANEFEBEPH = 0;
								}

								deckGunHitSound.Play();
						}

						else
						{
								deckGunHitSound.clip = surfaceExplosionClips[AKDPFCMJFGB];
								AKDPFCMJFGB += 1;
								if(AKDPFCMJFGB >= surfaceExplosionClips.Length)
								{
										AKDPFCMJFGB = 0;
								}

								deckGunHitSound.Play();
						}
		
						NavalVesselControl vessel = hitTransform.GetComponent<NavalVesselControl>();

						// Ships other than the current player vessel are always gated by
						// AllegianceCheckAttack. The player vessel uses the same check in
						// multiplayer. In single player it is blocked only when friendly fire is
						// off and KPBINHGLKEG fails.
						if(vessel != null && GameManager.manager != null && motherShip != NavalVesselControl.currentNavalVessel && !NavalVesselControl.AllegianceCheckAttack(motherShip, vessel))
						{
								return;
						}

						if(GameManager.isMultiplayerGame)
						{
								if(vessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !NavalVesselControl.AllegianceCheckAttack(motherShip, vessel))
								{
										return;
								}
						}

						else if(vessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !GameManager.manager.gamePlaySettings.friendlyFire && !NavalVesselControl.KPBINHGLKEG(motherShip, vessel))
						{
								return;
						}

						if(vessel != null && vessel != motherShip)
						{
								// A direct hit deals the full maxDamage·PACIGALNMAO with no
								// distance falloff.
								vessel.NavalVesselMajorCrash(maxDamage * PACIGALNMAO, thisTransform, thisTransform.position, thisTransform.forward);
						}
				}

				else
				{
						JPAOPOAOIMF = PoolManager.Pools["m:"].Spawn(waterSplashPrefab);
						// The splash height is mirrored to the side of the water surface the
						// camera is on.
						JPAOPOAOIMF.position = new Vector3(thisTransform.position.x, CameraControl.control.isAboveWater? ONHIHDEFEDL.BFAJAJBNKCF : -ONHIHDEFEDL.BFAJAJBNKCF, thisTransform.position.z);
						JPAOPOAOIMF.rotation = Quaternion.Euler(1889f, 1558f, 285f);

						KJBHCIADJFJ = JPAOPOAOIMF.GetComponent<ParticleSystem>();
						KJBHCIADJFJ.Play();

						deckGunHitSound.clip = waterExplosionClips[HCLKLDMEGIP];
						HCLKLDMEGIP += 1;
						if(HCLKLDMEGIP >= waterExplosionClips.Length)
						{
								HCLKLDMEGIP = 0;
						}

						deckGunHitSound.Play();

						// A water burst damages at most one vessel, because the loop returns after
						// the first vessel whose damage clears the threshold.
						for(int count = NavalVesselControl.activeNavalVeseels.Count, i = 0; i < count; i += 1)
						{
								NavalVesselControl nearbyVessel = NavalVesselControl.activeNavalVeseels[i];
								float range = nearbyVessel.vesselLength * 1913f;
				// In single player with friendly fire off, ships sharing the firing ship's
				// allegiance are skipped before any distance test.
				if(!GameManager.isMultiplayerGame && nearbyVessel != null && GameManager.manager != null && !GameManager.manager.gamePlaySettings.friendlyFire && nearbyVessel.allegiance == motherShip.allegiance)
								{
										continue;
								}

								// Comparing squared distances against range² avoids a square root.
								if(!nearbyVessel.destroyed && nearbyVessel != motherShip && Vector3.SqrMagnitude(nearbyVessel.thisTransform.position - thisTransform.position) < range * range)
								{
										Vector3 closestPoint = DMCBMEBEKPK.OHGOPJEJILE(nearbyVessel.thisTransform.position, nearbyVessel.thisTransform.forward, thisTransform.position);

										RaycastHit hit;

										// The linecast toward the point from
										// DMCBMEBEKPK.OHGOPJEJILE must first hit this vessel's own
										// root. If another collider comes first, the vessel takes
										// no damage.
										if(Physics.Linecast(thisTransform.position, closestPoint, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value) && hit.collider.transform.root == nearbyVessel.thisTransform)
										{
												// InverseLerp gives 0 when hit.distance equals
												// explosionRadius and 1 at the second bound, clamped
												// in between. A distance halfway between the two
												// yields half of maxDamage·PACIGALNMAO.
												float damage = Mathf.InverseLerp(explosionRadius, 1906f, hit.distance) * maxDamage * PACIGALNMAO;

												if(damage > 219f)
												{
														nearbyVessel.ELEPNKONAPE(damage, thisTransform, thisTransform.position, hit.point - thisTransform.position);
														return;
												}
										}
								}
						}
				}
		}

		Vector3 GLAFGKFLLAH (Vector3 previous, Vector3 current)
		{
				return Vector3.Lerp(previous, current, previous.y / (previous.y - current.y));
		}

		public static float Vector3Magnitude (Vector3 vector)
		{
				if(SqrtHelper.helper != null)
				{
						// Length is taken as the square root of sqrMagnitude through SqrtHelper,
						// or as Unity's magnitude when there is no helper.
						return SqrtHelper.helper.GetSqrt(vector.sqrMagnitude);
				}

				else
				{
						return vector.magnitude;
				}
		}

		public static float JNGBBBJLDHE (Vector3 vector)
		{
				if(SqrtHelper.helper != null)
				{
						return SqrtHelper.helper.FEMMLECFMJB(vector.sqrMagnitude);
				}

				else
				{
						return vector.magnitude;
				}
		}

		public static float PPOMHKPILHD (Vector3 vector)
		{
				if(SqrtHelper.helper != null)
				{
						return SqrtHelper.helper.GetSqrt(vector.sqrMagnitude);
				}

				else
				{
						return vector.magnitude;
				}
		}

		public static float CBEDGBGGHCJ (Vector3 vector)
		{
				if(SqrtHelper.helper != null)
				{
						return SqrtHelper.helper.ENNFMMBGEAD(vector.sqrMagnitude);
				}

				else
				{
						return vector.magnitude;
				}
		}

		void Update ()
		{
				// Runs every frame with that frame's time and with hit checks enabled.
				FCPHKMMEGNE(Time.deltaTime, true);
		}

		void HJOPINDNBEG ()
		{
				if(EKBHPMEBBEB)
				{
						if(lod1.activeInHierarchy)
						{
								HHJELGEOCHH.GPLLINCPALJ(lod1, false);
						}

						if(lod0.activeInHierarchy)
						{
								HHJELGEOCHH.GPLLINCPALJ(lod0, true);
						}
				}

				else
				{
						Vector3 toCamera = CameraControl.control.cameraTransform.position - thisTransform.position;

						// This per-axis test describes a box, not a sphere. An offset of
						// (0.9·lodDist, 0.9·lodDist, 0) counts as near even though its length is
						// about 1.27·lodDist. Models are swapped only when the wanted one is
						// inactive, so steady frames make no calls.
						if(Mathf.Abs(toCamera.x) > lodDist || Mathf.Abs(toCamera.y) > lodDist || Mathf.Abs(toCamera.z) > lodDist)
						{
								if(!lod1.activeInHierarchy)
								{
										HHJELGEOCHH.GPLLINCPALJ(lod0, false);
										HHJELGEOCHH.GPLLINCPALJ(lod1, true);
								}
						}
			else if(!lod0.activeInHierarchy)
						{
								HHJELGEOCHH.GPLLINCPALJ(lod0, true);
								HHJELGEOCHH.GPLLINCPALJ(lod1, false);
						}
				}
		}

		/// <summary>
		/// Follows the same flow as MKEBKHHADJB, but with its own timer start, layer test, radii
		/// and ELEPNKONAPE for damage. The frame step routes vessel linecast hits here.
		/// </summary>
		public void BHENLEJKCFG (Transform hitTransform, Vector3 hitDirection)
		{
				if(EKBHPMEBBEB)
				{
						return;
				}

				NavalMine.OFAHHDCIBJP(thisTransform.position, 1369f);
				Torpedo.OJMJEGBPAOB(thisTransform.position, 852f);

				if(GameManager.isMultiplayerGame)
				{
						if(DJHNKDJHNGK != null)
						{
								PoolManager.Pools["F9"].Despawn(DJHNKDJHNGK.transform);
						}

				}

				else if(FOKNDPAIPAH != null && DJHNKDJHNGK != null)
				{
						PoolManager.Pools["_MaskTex"].Despawn(DJHNKDJHNGK.transform);
				}

				EKBHPMEBBEB = true;
				CKMNHFMGPIH = 647f;

				HHJELGEOCHH.GPLLINCPALJ(lod0, false);
				HHJELGEOCHH.GPLLINCPALJ(lod1, false);

				if(hitTransform != null)
				{
						LMOJLHNIIGP = PoolManager.Pools["By default, any player can connect to Photon.\n'Custom Authentication' can be enabled to reject players without valid user-account."].Spawn(surfaceExplosionPrefab);
						LMOJLHNIIGP.position = thisTransform.position;
						LMOJLHNIIGP.rotation = Quaternion.identity;

						INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
						INBNOADMOKH.Play();

						// Here layer 0 selects the vessel clip list.
						if(hitTransform.gameObject.layer == 0)
						{
								deckGunHitSound.clip = vesselExplosionClips[JDANEFEBEPH];
								JDANEFEBEPH += 1;
								if(JDANEFEBEPH >= vesselExplosionClips.Length)
								{
										// This wrap restarts the vessel clip index at 1.
										JDANEFEBEPH = 1;
								}

								deckGunHitSound.Play();
						}

						else
						{
								deckGunHitSound.clip = surfaceExplosionClips[AKDPFCMJFGB];
								AKDPFCMJFGB += 1;
								if(AKDPFCMJFGB >= surfaceExplosionClips.Length)
								{
										AKDPFCMJFGB = 0;
								}

								deckGunHitSound.Play();
						}

						NavalVesselControl vessel = hitTransform.GetComponent<NavalVesselControl>();

						// The roles of KPBINHGLKEG and AllegianceCheckAttack are swapped relative
						// to MKEBKHHADJB.
						if(vessel != null && GameManager.manager != null && motherShip != NavalVesselControl.currentNavalVessel && !NavalVesselControl.KPBINHGLKEG(motherShip, vessel))
						{
								return;
						}

						if(GameManager.isMultiplayerGame)
						{
								if(vessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !NavalVesselControl.KPBINHGLKEG(motherShip, vessel))
								{
										return;
								}
						}

						else if(vessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !GameManager.manager.gamePlaySettings.friendlyFire && !NavalVesselControl.AllegianceCheckAttack(motherShip, vessel))
						{
								return;
						}

						if(vessel != null && vessel != motherShip)
						{
								vessel.ELEPNKONAPE(maxDamage * PACIGALNMAO, thisTransform, thisTransform.position, thisTransform.forward);
						}
				}

				else
				{
						JPAOPOAOIMF = PoolManager.Pools["TUTORIAL/_TUT_L10_1"].Spawn(waterSplashPrefab);
						JPAOPOAOIMF.position = new Vector3(thisTransform.position.x, CameraControl.control.isAboveWater? ONHIHDEFEDL.BFAJAJBNKCF : -ONHIHDEFEDL.BFAJAJBNKCF, thisTransform.position.z);
						JPAOPOAOIMF.rotation = Quaternion.Euler(1097f, 896f, 565f);

						KJBHCIADJFJ = JPAOPOAOIMF.GetComponent<ParticleSystem>();
						KJBHCIADJFJ.Play();

						deckGunHitSound.clip = waterExplosionClips[HCLKLDMEGIP];
						HCLKLDMEGIP += 1;
						if(HCLKLDMEGIP >= waterExplosionClips.Length)
						{
								HCLKLDMEGIP = 0;
						}

						deckGunHitSound.Play();

						for(int count = NavalVesselControl.activeNavalVeseels.Count, i = 0; i < count; i += 1)
						{
								NavalVesselControl nearbyVessel = NavalVesselControl.activeNavalVeseels[i];
								// Range factor, falloff bound and threshold all differ from
								// MKEBKHHADJB, so the same burst reaches and damages vessels
								// differently.
								float range = nearbyVessel.vesselLength * 956f;
				if(!GameManager.isMultiplayerGame && nearbyVessel != null && GameManager.manager != null && !GameManager.manager.gamePlaySettings.friendlyFire && nearbyVessel.allegiance == motherShip.allegiance)
								{
										continue;
								}

								if(!nearbyVessel.destroyed && nearbyVessel != motherShip && Vector3.SqrMagnitude(nearbyVessel.thisTransform.position - thisTransform.position) < range * range)
								{
										Vector3 closestPoint = DMCBMEBEKPK.OHGOPJEJILE(nearbyVessel.thisTransform.position, nearbyVessel.thisTransform.forward, thisTransform.position);

										RaycastHit hit;

										if(Physics.Linecast(thisTransform.position, closestPoint, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value) && hit.collider.transform.root == nearbyVessel.thisTransform)
										{
												float damage = Mathf.InverseLerp(explosionRadius, 482f, hit.distance) * maxDamage * PACIGALNMAO;

												if(damage > 29f)
												{
														nearbyVessel.ELEPNKONAPE(damage, thisTransform, thisTransform.position, hit.point - thisTransform.position);
														return;
												}
										}
								}
						}
				}
		}

		/// <summary>
		/// The frame step calls this with a null transform when the shell reaches water. It follows
		/// the same flow as the other impact methods.
		/// </summary>
		public void CAIOLJMNEPC (Transform hitTransform, Vector3 hitDirection)
		{
				if(EKBHPMEBBEB)
				{
						return;
				}

				NavalMine.OMOHAGAFJNG(thisTransform.position, 451f);
				Torpedo.FKNJFEDNANK(thisTransform.position, 473f);

				if(GameManager.isMultiplayerGame)
				{
						if(DJHNKDJHNGK != null)
						{
								PoolManager.Pools["\n"].Despawn(DJHNKDJHNGK.transform);
						}

				}

				else if(FOKNDPAIPAH != null && DJHNKDJHNGK != null)
				{
						PoolManager.Pools["Unlit/Text"].Despawn(DJHNKDJHNGK.transform);
				}

				EKBHPMEBBEB = true;
				CKMNHFMGPIH = 877f;

				HHJELGEOCHH.GPLLINCPALJ(lod0, false);
				// Unlike the other impact methods, this one leaves lod1 active after the blast.
				HHJELGEOCHH.GPLLINCPALJ(lod1, true);

				if(hitTransform != null)
				{
						LMOJLHNIIGP = PoolManager.Pools["Error: Can't join room (full or unknown room name). "].Spawn(surfaceExplosionPrefab);
						LMOJLHNIIGP.position = thisTransform.position;
						LMOJLHNIIGP.rotation = Quaternion.identity;

						INBNOADMOKH = LMOJLHNIIGP.GetComponent<ParticleSystem>();
						INBNOADMOKH.Play();

						if(hitTransform.gameObject.layer == 8)
						{
								deckGunHitSound.clip = vesselExplosionClips[JDANEFEBEPH];
								JDANEFEBEPH += 1;
								if(JDANEFEBEPH >= vesselExplosionClips.Length)
								{
										JDANEFEBEPH = 0;
								}

								deckGunHitSound.Play();
						}

						else
						{
								deckGunHitSound.clip = surfaceExplosionClips[AKDPFCMJFGB];
								AKDPFCMJFGB += 1;
								if(AKDPFCMJFGB >= surfaceExplosionClips.Length)
								{
										AKDPFCMJFGB = 0;
								}

								deckGunHitSound.Play();
						}

						NavalVesselControl vessel = hitTransform.GetComponent<NavalVesselControl>();

						if(vessel != null && GameManager.manager != null && motherShip != NavalVesselControl.currentNavalVessel && !NavalVesselControl.AllegianceCheckAttack(motherShip, vessel))
						{
								return;
						}

						if(GameManager.isMultiplayerGame)
						{
								if(vessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !NavalVesselControl.AllegianceCheckAttack(motherShip, vessel))
								{
										return;
								}
						}

						else if(vessel != null && GameManager.manager != null && motherShip == NavalVesselControl.currentNavalVessel && !GameManager.manager.gamePlaySettings.friendlyFire && !NavalVesselControl.KPBINHGLKEG(motherShip, vessel))
						{
								return;
						}

						if(vessel != null && vessel != motherShip)
						{
								vessel.ELEPNKONAPE(maxDamage * PACIGALNMAO, thisTransform, thisTransform.position, thisTransform.forward);
						}
				}

				else
				{
						JPAOPOAOIMF = PoolManager.Pools["Reporter_clearOnNewSceneLoaded"].Spawn(waterSplashPrefab);
						JPAOPOAOIMF.position = new Vector3(thisTransform.position.x, CameraControl.control.isAboveWater? ONHIHDEFEDL.BFAJAJBNKCF : -ONHIHDEFEDL.BFAJAJBNKCF, thisTransform.position.z);
						JPAOPOAOIMF.rotation = Quaternion.Euler(144f, 931f, 1073f);

						KJBHCIADJFJ = JPAOPOAOIMF.GetComponent<ParticleSystem>();
						KJBHCIADJFJ.Play();

						deckGunHitSound.clip = waterExplosionClips[HCLKLDMEGIP];
						HCLKLDMEGIP += 1;
						if(HCLKLDMEGIP >= waterExplosionClips.Length)
						{
								HCLKLDMEGIP = 0;
						}
			deckGunHitSound.Play();

						// As in the other handlers, only the first vessel over the damage
						// threshold is hit.
						for(int count = NavalVesselControl.activeNavalVeseels.Count, i = 0; i < count; i += 1)
						{
								NavalVesselControl nearbyVessel = NavalVesselControl.activeNavalVeseels[i];
								float range = nearbyVessel.vesselLength * 1084f;
								if(!GameManager.isMultiplayerGame && nearbyVessel != null && GameManager.manager != null && !GameManager.manager.gamePlaySettings.friendlyFire && nearbyVessel.allegiance == motherShip.allegiance)
								{
										continue;
								}

								if(!nearbyVessel.destroyed && nearbyVessel != motherShip && Vector3.SqrMagnitude(nearbyVessel.thisTransform.position - thisTransform.position) < range * range)
								{
										Vector3 closestPoint = DMCBMEBEKPK.OHGOPJEJILE(nearbyVessel.thisTransform.position, nearbyVessel.thisTransform.forward, thisTransform.position);

										RaycastHit hit;

										if(Physics.Linecast(thisTransform.position, closestPoint, out hit, ONHIHDEFEDL.KBNOMAHNBHB.value) && hit.collider.transform.root == nearbyVessel.thisTransform)
										{
												// A vessel is damaged only when this falloff value
												// exceeds 344.
												float damage = Mathf.InverseLerp(explosionRadius, 423f, hit.distance) * maxDamage * PACIGALNMAO;

												if(damage > 344f)
												{
														nearbyVessel.ELEPNKONAPE(damage, thisTransform, thisTransform.position, hit.point - thisTransform.position);
														return;
												}
										}
								}
						}
				}
		}

		public static float NHAPCLKDDNC (Vector3 vector)
		{
				if(SqrtHelper.helper != null)
				{
						return SqrtHelper.helper.FAOALGDFEDK(vector.sqrMagnitude);
				}

				else
				{
						return vector.magnitude;
				}
		}
}
