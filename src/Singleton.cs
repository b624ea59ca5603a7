/*
 * One shared instance of a plain class, made on first use.
 */
public class Singleton<T> where T : class, new()
{
    static T instance;

    public static T I
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
