/*
 * Declares an empty Unity component that adds no behaviour when attached.
 */
using UnityEngine;
public class TFAtlasRenderer : MonoBehaviour
{
}
