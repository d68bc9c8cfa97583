/*
 * Serializable map entry that places one story mission and ties it to a strategic location by id.
 */
using UnityEngine;
using System;

[Serializable]
public class StoryMissionParameters
{
    public int storyMissionId;
    public int connectedStratLocId;
    public Vector2 storyMissionLoctionOnMap;
}
