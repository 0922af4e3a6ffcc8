// Stand-in for the engine's Android bridge (AndroidJavaClass, AndroidJavaObject): there is no
// device here. Objects record the calls made on them; startActivity prints the intent it was given.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (args.Length > 0) calls.Add("new(" + Join(args) + ")");
        }

        /// <summary>Records the call and returns this object, as the intent's builder methods do.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + Join(args) + ")");
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity") Debug.Log("android: startActivity " + args[0]);
            else calls.Add(methodName + "(" + Join(args) + ")");
        }

        public override string ToString()
        {
            return calls.Count == 0 ? className : className + " " + string.Join(" ", calls);
        }

        static string Join(object[] args) { return string.Join(", ", args.Select(a => a is string ? "\"" + a + "\"" : a)); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>A static field: a string gives its own name, an object stands for the field.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)(className + "." + fieldName);
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className + "." + methodName, args);
        }
    }
}
