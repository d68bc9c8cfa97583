/*
 * For the locally owned PhotonView, works out which cells of the scene's CullArea the object is in
 * and keeps this client's Photon interest and sending groups in step with them. OnEnable caches
 * the view and area and resets the cell lists. Start then either fixes the view in the first
 * group, when there are no subdivisions, or registers this component for serialization. Update
 * compares positions each frame, and when UpdateCells reports a change, RefreshCellSubscription
 * swaps the groups. Each serialization moves the view's group to another subscribed cell, in an
 * order table taken from the CullArea.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Component used together with PhotonView to determine if an Observeable PhotonView should send data updates.
/// Used together with CullArea in a scene.
/// 
/// Add this component to all prefabs you would like to have culled based on and create a CullArea in the scene.
/// </summary>

[RequireComponent(typeof(PhotonView))]
public class NetworkCullingHandler : MonoBehaviour, IPunObservable
{
	private List<byte> prevSubscribedCells;
	private List<byte> subscribedCells;
    private PhotonView m_View;
    private Vector3 prevPosition;
    private Vector3 position;
    private CullArea cullArea;
    int order = 0;

    void OnEnable()
    {
        if (m_View == null)
        {
            m_View = this.GetComponent<PhotonView>();
            // On a later enable m_View is already set, so this check is skipped and setup runs
            // whatever the owner.
            if (!m_View.isMine) return;
        }

        if (cullArea == null)
        {
            cullArea = FindObjectOfType<CullArea>();
        }

        subscribedCells = new List<byte>(0);
        prevSubscribedCells = new List<byte>(0);
        prevPosition = position = this.transform.position;
    }


    void Start()
    {
        if (m_View.isMine == false)
        {
            return;
        }

        if (PhotonNetwork.inRoom)
        {
            // With zero subdivisions UpdateCells always returns false, so the object stays in the
            // first group for good.
            if (cullArea.NumberOfSubdivisions == 0)
            {
                m_View.group = cullArea.FIRST_GROUP_ID;
                PhotonNetwork.SetInterestGroups(cullArea.FIRST_GROUP_ID, true);
                PhotonNetwork.SetSendingEnabled(cullArea.FIRST_GROUP_ID, true);
            }
            else
            {
                // Being observed makes Photon call OnPhotonSerializeView, which rotates the view's
                // group.
                m_View.ObservedComponents.Add(this);
            }
        }
    }

    void Update()
    {
        if (m_View.isMine == false)
        {
            return;
        }

        prevPosition = position;
        position = this.transform.position;

        // Thanks to short-circuiting, cells are recomputed only after the object has moved.
        if (position != prevPosition && UpdateCells())
        {
            RefreshCellSubscription();
        }
    }


	private void RefreshCellSubscription()
    {
		// Removal holds the previous cells absent from the new list, while the whole new list is
		// passed as groups to add.
		List<byte> removeCell = new List<byte>(0);
		
		// Find the cells we need to remove
		foreach (byte cell in prevSubscribedCells)
		{
			if (!subscribedCells.Contains(cell))
			{
				removeCell.Add(cell);
			}
		}
		
		// The two-array overload disables the first set of groups and enables the second.
		PhotonNetwork.SetInterestGroups(removeCell.ToArray(), subscribedCells.ToArray());
		PhotonNetwork.SetSendingEnabled(removeCell.ToArray(), subscribedCells.ToArray());
	}
	
	
	private bool UpdateCells()
    {
        if (cullArea.NumberOfSubdivisions == 0)
        {
            return false;
        }

		// Copied before replacement so the checks below compare against the old cells.
		prevSubscribedCells = new List<byte>(subscribedCells);
        subscribedCells = cullArea.GetActiveCells(this.transform.position);

        // buffer with empty cells until we have NumberOfSubdivisions entries
        while (subscribedCells.Count <= cullArea.NumberOfSubdivisions)
        {
            // Pads to NumberOfSubdivisions + 1 entries; e.g. with two subdivisions and one active
            // cell, two first-group entries are added, giving three.
            subscribedCells.Add(cullArea.FIRST_GROUP_ID);
        }

        // Force the client to refresh cell subscription
        if (subscribedCells.Count != prevSubscribedCells.Count)
        {
            return true;
        }

        // Update the client's cell subscription if it has moved to new subdivision cell
        if (subscribedCells[cullArea.NumberOfSubdivisions] != prevSubscribedCells[cullArea.NumberOfSubdivisions])
        {
            // When lengths match, only the entry at index NumberOfSubdivisions is compared.
            return true;
        }

        return false;		
    }


    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Same padding as UpdateCells, for a serialization that comes before any move.
        while (subscribedCells.Count <= cullArea.NumberOfSubdivisions)
        {
            subscribedCells.Add(cullArea.FIRST_GROUP_ID);
        }

        if (cullArea.NumberOfSubdivisions == 1)
        {
            // Advances and wraps; with a table of length 3, order goes 1, 2, 0, 1, beginning at 1
            // on the first call.
            order = (order + 1) % cullArea.SUBDIVISION_FIRST_LEVEL_ORDER.Length;
            m_View.group = subscribedCells[cullArea.SUBDIVISION_FIRST_LEVEL_ORDER[order]];
        }
        else if (cullArea.NumberOfSubdivisions == 2)
        {
            order = (order + 1) % cullArea.SUBDIVISION_SECOND_LEVEL_ORDER.Length;
            m_View.group = subscribedCells[cullArea.SUBDIVISION_SECOND_LEVEL_ORDER[order]];
        }
        else if (cullArea.NumberOfSubdivisions == 3)
        {
            order = (order + 1) % cullArea.SUBDIVISION_THIRD_LEVEL_ORDER.Length;
            m_View.group = subscribedCells[cullArea.SUBDIVISION_THIRD_LEVEL_ORDER[order]];
        }
	}


    // only for debugging purposes
    private void OnGUI()
    {
        if (m_View.isMine == false)
        {
            return;
        }

        string cells1 = "Inside cells:\n";
        string cells2 = "Subscribed cells:\n";

        for (int i = 0; i < subscribedCells.Count;i ++)
        {
            // The first line shows only the first NumberOfSubdivisions + 1 entries, and the second
            // shows them all.
            if (i <= cullArea.NumberOfSubdivisions)
            {
                cells1 = cells1 + subscribedCells[i] + "  ";
            }

            cells2 = cells2 + subscribedCells[i] + "  ";
        }

        GUI.Label(new Rect(20, Screen.height - 100, 200, 40), "<color=white>" + cells1 + "</color>", new GUIStyle() { fontSize = 16, alignment = TextAnchor.UpperLeft });
        GUI.Label(new Rect(20, Screen.height - 60, 200, 40), "<color=white>" + cells2 + "</color>", new GUIStyle() { fontSize = 16, alignment = TextAnchor.UpperLeft });
    }
}
