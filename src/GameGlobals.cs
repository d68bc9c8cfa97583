/*
 * Holds global player and settings references, plus vector and angle helpers such as the levelling
 * used by explosion placement.
 */
using UnityEngine;

public static partial class GameGlobals
{
    public static PlayerData activePlayerData;

    public static PlayerDataMultiplayer photonPlayerData;

    public static GameplaySettings gameplaySettings;

    public static GraphicsSettings graphicsSettings;

    /// <summary>
    /// Drops the y component, projecting the vector onto the horizontal plane: (3, 7, 4) becomes
    /// (3, 0, 4).
    /// </summary>
    public static Vector3 LevelOutVector(this Vector3 vector)
    {
        return new Vector3(vector.x, 0f, vector.z);
    }

    /// <summary>
    /// Maps an angle into -180..180. It first reduces magnitudes over 360, then shifts by 360: 725
    /// becomes 5, 270 becomes -90 and -190 becomes 170. Exactly 180 and -180 stay unchanged.
    /// </summary>
    public static float ClampAngle(float angle)
    {
        float num = angle;
        if (Mathf.Abs(num) > 360f)
        {
            num = Mathf.Sign(num) * (Mathf.Abs(num) % 360f);
        }
        if (num > 180f)
        {
            num -= 360f;
            num = ClampAngle(num);
        }
        else if (num < -180f)
        {
            num += 360f;
            num = ClampAngle(num);
        }
        return num;
    }

    /// <summary>
    /// Maps an angle into 0..360 with both ends kept: -30 becomes 330 and 725 becomes 5. 360 stays
    /// 360, since only values above 360 are reduced.
    /// </summary>
    public static float WrapAngle360(float angle)
    {
        float num = angle;
        if (Mathf.Abs(num) > 360f)
        {
            num = Mathf.Sign(num) * (Mathf.Abs(num) % 360f);
        }
        if (num > 360f)
        {
            num -= 360f;
            num = WrapAngle360(num);
        }
        else if (num < 0f)
        {
            num += 360f;
            num = WrapAngle360(num);
        }
        return num;
    }
}
