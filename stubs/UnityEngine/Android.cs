// Stands in for the Android activity behind AndroidJavaClass and AndroidJavaObject: each call is
// printed as "android: Method(arg, ...)". It answers nothing; the answers come from the player's
// send lines, as the activity's UnitySendMessage would.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Engine.Print("android", methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        /// <summary>The static field currentActivity: the activity.</summary>
        public FieldType GetStatic<FieldType>(string fieldName) where FieldType : AndroidJavaObject, new()
        {
            return new FieldType();
        }
    }
}
