// Stand-in for the Unity engine (not a rebuild): Terrain (flat unless a height function is set; settings stored).
using System;

namespace UnityEngine
{
    public class Terrain : Behaviour
    {
        public float basemapDistance { get; set; } = 1000f;
        public float heightmapPixelError { get; set; } = 5f;
        public Material materialTemplate { get; set; }

        // Height above the terrain's own position at terrain-local (x, z); null means flat (0).
        public Func<float, float, float> heightFunction;

        public float SampleHeight(Vector3 worldPosition)
        {
            Vector3 p = transform.position;
            return heightFunction != null ? heightFunction(worldPosition.x - p.x, worldPosition.z - p.z) : 0f;
        }
    }
}
