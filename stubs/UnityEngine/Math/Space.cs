// Stand-in for the Unity engine (not a rebuild): Space, the frame for Transform.Rotate/Translate.
namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }
}
