// Stand-in for Unity's Android Java bridge: there is no JVM here, so each call is printed with its
// class and method, and CallStatic asking for an object hands back one of that class.

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className) => this.className = className;

        public void Call(string methodName, params object[] args) =>
            Engine.Print($"java: {className}.{methodName}({string.Join(", ", args)})");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Engine.Print($"java: static {className}.{methodName}({string.Join(", ", args)})");
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default;
        }
    }
}
