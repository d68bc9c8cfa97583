using UnityEngine;

namespace I2.Loc
{
    /// <summary>
    /// Very simple button class that tells interested objects on its game object about a click.
    /// </summary>
    public class SimpleButton : MonoBehaviour
    {
        #region CALLS

        public void OnMouseUp()
        {
            // DontRequireReceiver lets a click pass silently when nothing here handles OnClick.
            gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        #endregion
    }
}
