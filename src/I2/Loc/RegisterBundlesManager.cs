/*
 * While enabled, this component stays registered in the shared resource manager's list of bundle
 * managers, and it is removed when disabled; its bundle lookup returns null for every name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace I2.Loc
{
    public class RegisterBundlesManager : MonoBehaviour, IBundlesManager
    {
        public void OnEnable()
        {
            // The check stops a second entry being added when the component is disabled and
            // enabled again.
            if (!ResourceManager.mInstance.mBundleManagers.Contains(this))
            {
                ResourceManager.mInstance.mBundleManagers.Add(this);
            }
        }

        public void OnDisable()
        {
            ResourceManager.mInstance.mBundleManagers.Remove(this);
        }

        public T LoadFromBundle<T>(string name) where T : UnityEngine.Object
        {
            return null;
        }
    }
} // namespace I2.Loc
