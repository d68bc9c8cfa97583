/*
 * Exposes the inherited base behaviour as a sealed image effect component that also runs in edit
 * mode.
 */
using UnityEngine;

[ExecuteInEditMode]
[ImageEffectTransformsToLDR]
[AddComponentMenu("Image Effects/Amplify Color")]
public sealed class AmplifyColorEffect : AmplifyColorBase
{
}
