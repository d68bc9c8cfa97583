/*
 * Quits the application when Escape is pressed, checked once per frame.
 */
using UnityEngine;
public class TFESC : MonoBehaviour
{
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
