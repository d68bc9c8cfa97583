/*
 * Turns its object into a tiny, gravity-free kinematic trigger sphere that copies the Reference
 * transform's position and rotation every frame.
 */
using UnityEngine;


[AddComponentMenu("")]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(SphereCollider))]
public class AmplifyColorTriggerProxy : AmplifyColorTriggerProxyBase
{
    private SphereCollider SphereColliderRef;
    private Rigidbody RigidbodyRef;

    private void Start()
    {
        SphereColliderRef = GetComponent<SphereCollider>();
        // The near-zero radius makes the trigger behave almost like a point at the followed
        // position.
        SphereColliderRef.radius = 0.01f;
        SphereColliderRef.isTrigger = true;

        RigidbodyRef = GetComponent<Rigidbody>();
        RigidbodyRef.useGravity = false;
        RigidbodyRef.isKinematic = true;
    }

    private void LateUpdate()
    {
        // LateUpdate runs after every Update, so this copy picks up pose changes made earlier in
        // the same frame.
        transform.position = Reference.position;
        transform.rotation = Reference.rotation;
    }
}
