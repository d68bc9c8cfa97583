/*
 * Each frame while Fire1 is held, only the local player whose ID equals GameLogic.playerWhoIsIt
 * raycasts from the mouse and passes the root PhotonView owner of a clicked monster model to
 * GameLogic.TagPlayer.
 */
using System;
using UnityEngine;

public class ClickDetector : MonoBehaviour
{
   GameObject checkClick(Vector2 mousePos)
   {
      RaycastHit hit;
      Camera ray = Camera.main;

      // The ray reaches only 200 units; a miss returns null.
      if (Physics.Raycast(ray.ScreenPointToRay(mousePos), out hit, 200))
      {
         GameObject uhh = hit.collider.gameObject;
         return uhh;
      }

      return null;
   }

   public void Update()
   {
      if (PhotonNetwork.player.ID != GameLogic.playerWhoIsIt) return;

      if (Input.GetButton("Fire1"))
      {
         GameObject MODELRoot = checkClick((Vector2)Input.mousePosition);
         if (MODELRoot != null)
         {
            if (MODELRoot != this.gameObject && MODELRoot.name.Equals("monsterprefab(Clone)", StringComparison.OrdinalIgnoreCase))
            {
               // The PhotonView is read from the transform root because the hit collider may sit
               // on a child object.
               PhotonView photonView = MODELRoot.transform.root.GetComponent<PhotonView>();
               GameLogic.TagPlayer(photonView.owner.ID);
            }
         }
      }
   }
}
