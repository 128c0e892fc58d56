/// <summary>
/// Lazily created single instance of T, reached as Singleton&lt;T&gt;.Instance or through a
/// subclass (X.Instance).
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T sInstance;
    private static readonly object sLock = new object();

    public static T Instance
    {
        get
        {
            if (sInstance == null)
            {
                lock (sLock)
                {
                    if (sInstance == null)
                    {
                        sInstance = new T();
                    }
                }
            }
            return sInstance;
        }
    }
}
