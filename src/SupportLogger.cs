/*
 * Makes sure a persistent "PunSupportLogger" object exists, with a SupportLogging component that
 * copies this component's LogTrafficStats flag.
 */
using UnityEngine;


public class SupportLogger : MonoBehaviour
{
    public bool LogTrafficStats = true;


    public void Start()
    {
        GameObject logging = GameObject.Find("PunSupportLogger");
        // When the object already exists, nothing changes, so later instances' LogTrafficStats
        // values are ignored.
        if (logging == null)
        {
            logging = new GameObject("PunSupportLogger");
            DontDestroyOnLoad(logging);

            SupportLogging logger = logging.AddComponent<SupportLogging>();
            logger.LogTrafficStats = this.LogTrafficStats;
        }
    }
}
