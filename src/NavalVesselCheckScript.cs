/*
 * Reads keyboard input each frame, keeps a clamped throttle, and animates a vessel's moving parts
 * toward targets derived from that input. Update gathers the axes and keys, advances the torpedo
 * tube turn when Q is released, and shows one LOD set chosen from a slider value. It then calls
 * HandleBehaviorsFromAI, which swings torpedo doors for submarines, aims deck guns at
 * targetTransform for ships, and turns propellers, rudders and dive planes for every type. OnGUI
 * writes the slider value that the next Update reads, and Start offsets the crashed parts once.
 */
using UnityEngine;

public class NavalVesselCheckScript : MonoBehaviour
{
	public Transform thisTransform;

	public VesselType vesselType;

	public Transform targetTransform;

	/// <summary>
	/// Written by the OnGUI slider in the range 0 to 1000. Update compares it against 250, 500 and
	/// 750 to pick the LOD, so the starting value of 100 shows lodGroups[0].
	/// </summary>
	private float interpolationFactor = 100f;
	[Header("LODs")]
	public GameObject[] lodGroups; // Will be traversed from best to worst
	public GameObject movingPartsLOD;
	public GameObject crashedPartsLOD; // Will always be 1 for crashed and 0 for rest
	public Transform[] crashedParts;
	public float crashSeperationDist;

	/// <summary>
	/// Index of the door that is currently opening. Update advances it on each Q release and wraps
	/// it at the length of its door array.
	/// </summary>
	private int bowTubeTurn;
	private int aftTubeTurn;

	private int currentLOD;

	private float forwardAxis;
	private float rightAxis;
	/// <summary>
	/// Kept between -0.25 and 1 by Update, and scales maxPropRotSpeed.
	/// </summary>
	private float throttle = 0f;
	private float throttleIncrement;

	[Header("Visual parameters")]
	public Transform[] propellers;
	public Vector3 propRotAxis;
	private float propSpeed;
	public float propAcceleration;
	public float maxPropRotSpeed;

	public Transform[] rudders;
	public Vector3 rudderRotAxis;
	public float rudderRotSpeed;
	public float maxRudderAngle;

	public Transform[] aftDivePlanes;
	public Vector3 aftDivePlaneRotAxis;
	public float aftDivePlaneRotSpeed;
	public float maxAftDivePlaneAngle;

	public Transform[] bowDivePlanes;
	public Vector3 bowDivePlaneRotAxis;
	public float bowDivePlaneRotSpeed;
	public float maxBowDivePlaneAngle;

	public Transform[] bowTorpedoDoors;
	public float[] bowTorpedoDoorSwings;
	public Vector3[] bowTorpedoDoorSwingAxii;
	public float bowTorpedoDoorSpeed;
	
	public Transform[] aftTorpedoDoors;
	public float[] aftTorpedoDoorSwings;
	public Vector3[] aftTorpedoDoorSwingAxii;
	public float aftTorpedoDoorSpeed;

	public Transform bowDeckGun;
	public Transform aftDeckGun;

	public float deckGunRotationSpeed;

	void HandleBehaviorsFromAI ()
	{
		if (vesselType == VesselType.Submarine) {
			// The door to close is the previous turn's door, and it closes at a quarter of the
			// normal speed. With 4 doors and a turn of 0, the index wraps to door 3.
			int bowDoorToClose = bowTubeTurn - 1;
			int aftDoorToClose = aftTubeTurn - 1;
			// Setup correct door indices
			if (bowDoorToClose < 0){
				bowDoorToClose = bowTorpedoDoors.Length - 1;
			}
			if (aftDoorToClose < 0){
				aftDoorToClose = aftTorpedoDoors.Length - 1;
			}
			// Torpedo Doors
			for (int i = 0; bowTorpedoDoors != null && i < bowTorpedoDoors.Length; i++){
				if (i == bowTubeTurn){
					bowTorpedoDoors[i].localRotation = Quaternion.RotateTowards(bowTorpedoDoors[i].localRotation, Quaternion.AngleAxis(bowTorpedoDoorSwings[i], bowTorpedoDoorSwingAxii[i]), Time.deltaTime * bowTorpedoDoorSpeed);
				}
				else if (i == bowDoorToClose){
					bowTorpedoDoors[i].localRotation = Quaternion.RotateTowards(bowTorpedoDoors[i].localRotation, Quaternion.identity, Time.deltaTime * bowTorpedoDoorSpeed * 0.25f);
				}
				else {
					bowTorpedoDoors[i].localRotation = Quaternion.RotateTowards(bowTorpedoDoors[i].localRotation, Quaternion.identity, Time.deltaTime * bowTorpedoDoorSpeed);
				}
			}
			for (int i = 0; aftTorpedoDoors != null && i < aftTorpedoDoors.Length; i++){
				if (i == aftTubeTurn){
					aftTorpedoDoors[i].localRotation = Quaternion.RotateTowards(aftTorpedoDoors[i].localRotation, Quaternion.AngleAxis(aftTorpedoDoorSwings[i], aftTorpedoDoorSwingAxii[i]), Time.deltaTime * aftTorpedoDoorSpeed);
				}
				else if (i == aftDoorToClose){
					aftTorpedoDoors[i].localRotation = Quaternion.RotateTowards(aftTorpedoDoors[i].localRotation, Quaternion.identity, Time.deltaTime * aftTorpedoDoorSpeed * 0.25f);
				}
				else {
					aftTorpedoDoors[i].localRotation = Quaternion.RotateTowards(aftTorpedoDoors[i].localRotation, Quaternion.identity, Time.deltaTime * aftTorpedoDoorSpeed);
				}
			}
		}
		else if (vesselType == VesselType.Ship) {
			// The offset is flattened onto the horizontal plane so that only heading counts.
			// Atan2(x, z) gives the world yaw from +Z, and subtracting the hull's yaw gives a
			// bearing relative to the bow.
			Vector3 selfPoint = Vector3.ProjectOnPlane(targetTransform.position - thisTransform.position, Vector3.up);
			float bowGunAngle = (TreatEulerAngle(Mathf.Rad2Deg * ((Mathf.Atan2(selfPoint.x, selfPoint.z)))));
			bowGunAngle = TreatEulerAngle(bowGunAngle - TreatEulerAngle(thisTransform.eulerAngles.y));
			// Within 90° of the bow, the bow gun tracks and the aft gun rests. Otherwise they swap
			// roles, and the aft gun aims at bearing + 180. For example, a bearing of 120 gives
			// 300, which is folded to -60.
			if (Mathf.Abs(bowGunAngle) < 90f){
				bowDeckGun.localRotation = Quaternion.RotateTowards(bowDeckGun.localRotation, Quaternion.Euler(0, bowGunAngle, 0), Time.deltaTime * deckGunRotationSpeed);
				aftDeckGun.localRotation = Quaternion.RotateTowards(aftDeckGun.localRotation, Quaternion.identity, Time.deltaTime * deckGunRotationSpeed);
			}
			else {
				bowDeckGun.localRotation = Quaternion.RotateTowards(bowDeckGun.localRotation, Quaternion.identity, Time.deltaTime * deckGunRotationSpeed);
				aftDeckGun.localRotation = Quaternion.RotateTowards(aftDeckGun.localRotation, Quaternion.Euler(0, TreatEulerAngle(180f + bowGunAngle), 0), Time.deltaTime * deckGunRotationSpeed);
			}
		}

		// Propeller
		float wantedPropSpeed = throttle * maxPropRotSpeed;
		// The speed ramps by at most propAcceleration per second, so a negative throttle slowly
		// reverses the spin.
		propSpeed = Mathf.MoveTowards(propSpeed, wantedPropSpeed, propAcceleration * Time.deltaTime);

		for (int i = 0; propellers != null && i < propellers.Length; i++){
			propellers[i].Rotate(propRotAxis, propSpeed * Time.deltaTime);
		}

		// Rudder
		float wantedRudderAngle = rightAxis * maxRudderAngle;

		for (int i = 0; rudders != null && i < rudders.Length; i++){
			// Scaling the axis vector turns the angle into Euler components, so a component of 1
			// receives the full angle about that axis.
			rudders[i].localRotation = Quaternion.RotateTowards(rudders[i].localRotation, Quaternion.Euler(rudderRotAxis * wantedRudderAngle), Time.deltaTime * rudderRotSpeed);
		}

		// Aft dive planes
		float wantedAftDivePlaneAngle = forwardAxis * maxAftDivePlaneAngle;

		// Both sets of dive planes follow the vertical axis, each with its own maximum angle and
		// speed.
		for (int i = 0; aftDivePlanes != null && i < aftDivePlanes.Length; i++){
			aftDivePlanes[i].localRotation = Quaternion.RotateTowards(aftDivePlanes[i].localRotation, Quaternion.Euler(aftDivePlaneRotAxis * wantedAftDivePlaneAngle), Time.deltaTime * aftDivePlaneRotSpeed);
		}

		// Bow dive planes
		float wantedBowDivePlaneAngle = forwardAxis * maxBowDivePlaneAngle;

		for (int i = 0; bowDivePlanes != null && i < bowDivePlanes.Length; i++){
			bowDivePlanes[i].localRotation = Quaternion.RotateTowards(bowDivePlanes[i].localRotation, Quaternion.Euler(bowDivePlaneRotAxis * wantedBowDivePlaneAngle), Time.deltaTime * bowDivePlaneRotSpeed);
		}
	}

	void Update ()
	{
		forwardAxis = Input.GetAxis ("Vertical");
		rightAxis = Input.GetAxis ("Horizontal");

		if (Input.GetKey (KeyCode.Space)){
			throttleIncrement = 1f;
		} else if (Input.GetKey (KeyCode.LeftControl)){
			throttleIncrement = -1f;
		} else {
			throttleIncrement = 0f;
		}
		
		// The throttle changes by one unit per second while a key is held. Holding Space for 0.5 s
		// from 0 gives 0.5.
		throttle = Mathf.Clamp(throttle + throttleIncrement * Time.deltaTime, -0.25f, 1f);

		if (Input.GetKeyUp (KeyCode.Q)){
			bool fireBowTubes = true;
			Vector3 forwardRel = thisTransform.forward;
			forwardRel = targetTransform.position - thisTransform.position;
			
			// The aft tubes are used only when the target lies more than 90° off the forward
			// direction and aft doors exist. Otherwise the bow tubes are used.
			if (Vector3.Angle(forwardRel, thisTransform.forward) > 90f && aftTorpedoDoors != null && aftTorpedoDoors.Length > 0){
				fireBowTubes = false;
			}
			if (fireBowTubes){
				bowTubeTurn +=1;
				if (bowTubeTurn == bowTorpedoDoors.Length){
					bowTubeTurn = 0;
				}
			}
			else {
				aftTubeTurn +=1;
				if (aftTubeTurn == aftTorpedoDoors.Length){
					aftTubeTurn = 0;
				}
			}
		}

		/* LOD */
		// All to false
		for (int i = 0; i < lodGroups.Length; i++){
			ChangeVisibility (lodGroups[i], false);
		}
		ChangeVisibility (movingPartsLOD, false);
		ChangeVisibility (crashedPartsLOD, false);
		
		// Choose from LOD
		if (interpolationFactor < 250f){
			ChangeVisibility (lodGroups[0], true);
			ChangeVisibility (movingPartsLOD, true);
		}
		else if (interpolationFactor < 500f){
			ChangeVisibility (lodGroups[1], true);
			ChangeVisibility (movingPartsLOD, true);
			
		}
		else if (interpolationFactor < 750f){
			ChangeVisibility (lodGroups[2], true);
		}
		else {
			// At 750 and above, only the crashed parts are shown.
			ChangeVisibility (crashedPartsLOD, true);
		}

		HandleBehaviorsFromAI ();
	}

	void Start ()
	{
		// Each part is raised by its index times the distance. Part 0 stays put, and part 2 rises
		// by twice the distance.
		for (int i = 0; i < crashedParts.Length; i++){
			crashedParts [i].position += new Vector3(0f, crashSeperationDist * i, 0f);
		}
	}
	/// <summary>
	/// Maps an angle into the range -180 to 180. Magnitudes over 360 are reduced modulo 360 with
	/// the sign kept, then the result is shifted by 360 and rechecked. For example, 370 gives 10,
	/// 270 gives -90, and 360 gives 0.
	/// </summary>
	public static float TreatEulerAngle(float realEulerAngle)
	{
		float treatedAngle = realEulerAngle;

		if (Mathf.Abs (treatedAngle) > 360f) {
			treatedAngle = Mathf.Sign (treatedAngle) * (Mathf.Abs (treatedAngle) % 360f);
		}
		if (treatedAngle > 180f) {
			treatedAngle -= 360f;
			treatedAngle = TreatEulerAngle (treatedAngle);
		}
		else if (treatedAngle < -180f) {
			treatedAngle += 360f;
			treatedAngle = TreatEulerAngle (treatedAngle);
		}
		
		return treatedAngle;
	}

	/// <summary>
	/// Toggles the Renderer on the object and on all of its descendants, recursively. The
	/// GameObjects themselves stay active.
	/// </summary>
	void ChangeVisibility (GameObject LODGameObject, bool shouldBeEnabled)
	{
		Renderer LODGObjectRenderer = LODGameObject.GetComponent<Renderer> ();
		
		if (LODGObjectRenderer != null) {
			LODGObjectRenderer.enabled = shouldBeEnabled;
		}
		
		for (int i = 0; i < LODGameObject.transform.childCount; i++) {
			ChangeVisibility (LODGameObject.transform.GetChild (i).gameObject, shouldBeEnabled);
		}
	}
	/// <summary>
	/// The slider sits at a fixed screen rectangle, and its value feeds the LOD choice in Update.
	/// </summary>
	void OnGUI ()
	{
		interpolationFactor = GUI.HorizontalSlider (new Rect (50, 50, 150, 50), interpolationFactor, 0.0F, 1000.0F);
	}
}
