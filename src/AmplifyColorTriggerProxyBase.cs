/*
 * Holds the followed transform and the owning effect that both trigger proxies share.
 */
using UnityEngine;


[AddComponentMenu("")]
public class AmplifyColorTriggerProxyBase : MonoBehaviour
{
    public Transform Reference;
    public AmplifyColorBase OwnerEffect;
}
