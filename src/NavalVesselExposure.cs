/*
 * Samples a vessel's hull in the editor, stores the points on the vessel's exposure data, and can
 * copy the rigidbody's inertia tensor onto the vessel. Update runs in edit mode and acts on three
 * inspector flags, resetting each once handled, so ticking one runs a single pass. When the object
 * is selected, the stored points are drawn as spheres.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class NavalVesselExposure : MonoBehaviour {

	public bool updateExposureData;
	public bool clearExposureData;
	public bool calculateInertialTensor;
	public NavalVesselControl navalVessel;
	public LayerMask navalVesselLayer;
	public Vector3 inertialSensor;
	
	private void OnDrawGizmosSelected () {
		if (navalVessel.exposureData == null) {
			return;
		}
		for (int i = 0; i < navalVessel.exposureData.exposureSlices.Count; i++) {
			for (int ii = 0; ii < navalVessel.exposureData.exposureSlices[i].exposureSliceVertices.Count; ii++) {
				Gizmos.DrawSphere(transform.TransformPoint(navalVessel.exposureData.exposureSlices[i].exposureSliceVertices[ii]), 0.25f);
			}
		}
	}

	void Update () {
		if (clearExposureData) {
			clearExposureData = false;
			if (navalVessel.exposureData != null) {
				navalVessel.exposureData.exposureSlices.Clear ();
				navalVessel.exposureData = null;
			}
		}
		if (calculateInertialTensor) {
			calculateInertialTensor = false;
			// Copies the tensor and rotation the rigidbody currently reports, so the vessel keeps
			// them as plain values.
			navalVessel.calculatedInertialTensor = navalVessel.thisRigidbody.inertiaTensor;
			navalVessel.calculateeInertialTensorRotation = navalVessel.thisRigidbody.inertiaTensorRotation;
			print (navalVessel.calculatedInertialTensor);
			print (navalVessel.calculateeInertialTensorRotation.eulerAngles);
		}
		if (updateExposureData) {
			updateExposureData = false;
			if (navalVessel.exposureData == null) {
				navalVessel.exposureData = new ExpsoureData ();
			}
			ExpsoureData exposureData = navalVessel.exposureData;
			float resolution = navalVessel.exposureResolution;
			// Example: length 10.2 and resolution 1 give RoundToInt(10.7), which is 11 steps along
			// the length.
			int lengthSteps = Mathf.RoundToInt (navalVessel.vesselLength / resolution + 0.5f);
			int heightSteps = Mathf.RoundToInt (navalVessel.vesselHeight / resolution + 0.5f);
			// Replaces the slice list, so repeated runs never accumulate old points.
			navalVessel.exposureData.exposureSlices = new List<ExposureSliceData> ();
			Transform vesselTransform = navalVessel.thisTransform;
			Vector3 right = vesselTransform.right;
			Vector3 forward = vesselTransform.forward;
			Vector3 up = vesselTransform.up;
			float length = navalVessel.vesselLength;
			float width = navalVessel.vesselWidth;
			float height = navalVessel.vesselHeight;
			for (int h = 0; h < heightSteps; h++) {
				bool sliceHit = false;
				ExposureSliceData slice = new ExposureSliceData ();
				slice.exposureSliceVertices = new List<Vector3> ();
				for (int l = 0; l < lengthSteps; l++) {
					// Each ray starts one unit outside the right side and steps forward from the
					// stern and up from the bottom, one resolution per step.
					Vector3 origin = vesselTransform.position - forward * (length / 2 - l * resolution) - up * (height / 2 - h * resolution) + right * (width / 2 + 1);
					RaycastHit hit;
					// A hit counts only if the collider's root is the vessel transform itself.
					if (Physics.Raycast (origin, -right, out hit,  2 * width, navalVesselLayer.value) && hit.collider.transform.root == vesselTransform) {
						sliceHit = true;
						Vector3 localPoint = vesselTransform.InverseTransformPoint (hit.point);
						slice.exposureSliceVertices.Add (localPoint);
						// Mirrors each hit across local x, so only the right side needs sampling.
						localPoint = new Vector3 (-localPoint.x, localPoint.y, localPoint.z);
						slice.exposureSliceVertices.Add (localPoint);
					}
				}
				// Rows with no hits are skipped, so slice indices need not match height steps.
				if (sliceHit) {
					exposureData.exposureSlices.Add (slice);
				}
			}
		}
	}
}
