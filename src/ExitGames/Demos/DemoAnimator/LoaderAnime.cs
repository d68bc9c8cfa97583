/*
 * Spins this object about its Z axis every frame while easing the particles object toward a point
 * offset by radius. Start enables both motions and shows the particles; Stop only hides the
 * particles. Awake caches both transforms, so particles must be assigned beforehand.
 */
using UnityEngine;

namespace ExitGames.Demos.DemoAnimator
{
    public class LoaderAnime : MonoBehaviour
    {

        [Tooltip("Angular Speed in degrees per seconds")]
        public float speed = 180f;

        [Tooltip("Radius os the loader")]
        public float radius = 1f;

        /// <summary>
        /// Stays at the origin until StartLoaderAnimation sets it to (radius, 0, 0).
        /// </summary>
        Vector3 circleCenter = new Vector3(0f, 0f, 0f);

        public GameObject particles;

        Transform tr;

        Transform partTrans;

        bool rotate = false;

        //_______________________________________________________________________________________________________

        public void StartLoaderAnimation()
        {
            rotate = true;
            circleCenter = new Vector3(radius, 0, 0);
            particles.SetActive(true);
        }

        //_______________________________________________________________________________________________________

        public void StopLoaderAnimation()
        {
            particles.SetActive(false);
        }

        private void Awake()
        {
            partTrans = particles.GetComponent<Transform>();
            tr = GetComponent<Transform>();
        }

        // Update is called once per frame
        void Update()
        {
            if (rotate)
            {
                // At the default 180 degrees per second, one full turn takes two seconds.
                tr.Rotate(0f, 0f, speed * Time.deltaTime);
                // Moves at most 0.5 units per second, so a radius of 1 is reached from the origin
                // in two seconds.
                partTrans.localPosition = Vector3.MoveTowards(partTrans.localPosition, circleCenter, 0.5f * Time.deltaTime);
            }
        }
    }
}
