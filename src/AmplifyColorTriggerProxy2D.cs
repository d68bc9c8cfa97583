/*
 * Does the same for 2D physics: a tiny kinematic trigger circle with zero gravity scale that
 * copies the Reference transform's pose every frame.
 */
using UnityEngine;


[AddComponentMenu("")]
[RequireComponent(typeof(CircleCollider2D))]
[RequireComponent(typeof(Rigidbody2D))]
public class AmplifyColorTriggerProxy2D : AmplifyColorTriggerProxyBase
{
    private CircleCollider2D CircleColliderRef;
    private Rigidbody2D RigidbodyRef;

    private void Start()
    {
        CircleColliderRef = GetComponent<CircleCollider2D>();
        CircleColliderRef.radius = 0.01f;
        CircleColliderRef.isTrigger = true;

        RigidbodyRef = GetComponent<Rigidbody2D>();
        // Zero gravity scale plus kinematic mode keep physics from moving the proxy, so only
        // LateUpdate places it.
        RigidbodyRef.gravityScale = 0;
        RigidbodyRef.isKinematic = true;
    }

    private void LateUpdate()
    {
        transform.position = Reference.position;
        transform.rotation = Reference.rotation;
    }
}
