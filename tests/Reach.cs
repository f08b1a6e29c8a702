using System;
using System.Reflection;

namespace ElleLix.HistClient.UI.Tests
{
    /// <summary>
    /// Reaches the non-public members that a person's input goes through (a control's On... event
    /// raisers) and the parts a form keeps in its fields.
    /// </summary>
    static class Reach
    {
        public static object Call(object target, Type type, string method, params object[] args)
        {
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
