// Stand-in for the Android native plugin's SA.Common.Pattern (not a rebuild): a lazily made single instance.
namespace SA.Common.Pattern
{
    public abstract class Singleton<T> where T : Singleton<T>, new()
    {
        static T instance;
        public static T Instance => instance ??= new T();
        public static bool HasInstance => instance != null;
    }
}
