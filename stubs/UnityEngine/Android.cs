// Part of the Unity engine stand-in: AndroidJavaObject and AndroidJavaClass. There is no device
// here; each call is logged (Debug.Log) as the device would have received it, so the game's own
// Android calls (a toast, a share intent) run and show what they asked for:
//   Android: new <Class>(<args>)        a new AndroidJavaObject (an AndroidJavaClass logs nothing)
//   Android: <Class>.<method>(<args>)   Call, Call<T>, CallStatic, CallStatic<T>
//   Android: <Class>.<field>            GetStatic<T>
// Strings are written as they are, AndroidJavaObjects as their class name. A call returning an
// AndroidJavaObject gives one whose class name is "<Class>.<method or field>"; a string result is
// the method or field name; numbers are 0 and bools false.
using System.Globalization;
using System.Linq;

namespace UnityEngine {

	public class AndroidJavaObject {

		readonly string className;

		public AndroidJavaObject(string className, params object[] args) : this(className)
		{
			Debug.Log("Android: new " + className + "(" + Arguments(args) + ")");
		}

		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Log(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Result<T>(Log(methodName, args));
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Log(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Result<T>(Log(methodName, args));
		}

		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("Android: " + className + "." + fieldName);
			return Result<T>(fieldName);
		}

		string Log(string methodName, object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName + "(" + Arguments(args) + ")");
			return methodName;
		}

		T Result<T>(string member)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) {
				return (T)(object)new AndroidJavaObject(className + "." + member);
			}
			if (typeof(T) == typeof(string)) {
				return (T)(object)member;
			}
			return default(T);
		}

		static string Arguments(object[] args)
		{
			return string.Join(", ", (args ?? new object[0]).Select(Argument));
		}

		static string Argument(object arg)
		{
			switch (arg) {
			case null:
				return "null";
			case AndroidJavaObject javaObject:
				return javaObject.className;
			default:
				return System.Convert.ToString(arg, CultureInfo.InvariantCulture);
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {

		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
