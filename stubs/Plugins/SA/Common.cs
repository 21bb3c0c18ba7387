// Stand-ins for Stan's Assets common parts (SA.Common.Models.Result/Error, SA.Common.Pattern
// singleton) that the store and camera stand-ins build on.
namespace SA.Common.Models
{
    public class Error
    {
    }

    public class Result
    {
        public Result()
        {
        }

        public Result(Error error)
        {
            Error = error;
        }

        public Error Error { get; private set; }

        public bool IsSucceeded
        {
            get { return Error == null; }
        }
    }
}

namespace SA.Common.Pattern
{
    /// <summary>
    /// One instance per type, made on first use.
    /// </summary>
    public abstract class NonMonoSingleton<T> where T : NonMonoSingleton<T>, new()
    {
        private static T instance;

        public static T Instance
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
}
